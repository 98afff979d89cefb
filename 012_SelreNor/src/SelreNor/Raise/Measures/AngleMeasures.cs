using Ralsavel.ObjectModel;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Contains all the pre-defined angle measures.
    /// </summary>
    public static class AngleMeasures
    {
        /// <summary>
        /// An angle measure in radians.
        /// </summary>
        public static IAngleMeasure Radian
        {
            // Each measure is a shared singleton, so measures can be compared by reference.
            get { return Singleton<RadianAngleMeasure>.Instance; }
        }

        /// <summary>
        /// An angle measure in degrees. 1 turn is equal to 360 degrees.
        /// </summary>
        public static IAngleMeasure Degree
        {
            // Like Radian, this always returns the same shared instance.
            get { return Singleton<DegreeAngleMeasure>.Instance; }
        }
    }
}
