using Ralsavel.ObjectModel;

namespace SelreNor.Raise.Measures
{
    // Статический класс фабрики единиц измерения расстояния.
    public static class DistanceMeasures
    {
        // Единица измерения метра.
        public static IDistanceMeasure Metre
        {
            // Each property returns the same shared instance on every call, so units can be
            // compared by reference.
            get { return Singleton<MetreDistanceMeasure>.Instance; }
        }

        // Единица измерения дециметра.
        public static IDistanceMeasure Decimetre
        {
            get { return Singleton<DecimetreDistanceMeasure>.Instance; }
        }

        // Единица измерения сантиметра.
        public static IDistanceMeasure Centimetre
        {
            get { return Singleton<CentimetreDistanceMeasure>.Instance; }
        }

        // Единица измерения миллиметра.
        public static IDistanceMeasure Millimetre
        {
            get { return Singleton<MillimetreDistanceMeasure>.Instance; }
        }

        // Единица измерения дюйма.
        public static IDistanceMeasure Inch
        {
            get { return Singleton<InchDistanceMeasure>.Instance; }
        }
    }
}
