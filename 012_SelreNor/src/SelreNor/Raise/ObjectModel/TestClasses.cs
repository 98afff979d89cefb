using SelreNor.Raise.Measures;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.ObjectModel
{
    /// <summary>
    /// DO NOT USE! USED INTERNALLY!
    /// </summary>
    internal abstract class IMeasureContract : IMeasure<int>
    {
        /// <summary>
        /// The private constructor, together with abstract, means this class can never be
        /// instantiated or derived from outside itself. Every member below throws whenever it is
        /// called.
        /// </summary>
        private IMeasureContract()
        {
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        public string Name 
        { 
            // Throws NotSupportedException on every access; nothing should read this.
            get { throw new System.NotSupportedException(); } 
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        public string ShortName 
        { 
            get { throw new System.NotSupportedException(); } 
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        public bool ValueIsValid(int measureValue)
        {
            // Like every member here, this always throws NotSupportedException.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        public int ToInvariant(int measureValue)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        public int ToMeasure(int invariantValue)
        {
            throw new System.NotSupportedException();
        }
    }
}

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// DO NOT USE! USED INTERNALLY!
    /// </summary>
    internal abstract class PositiveDoubleMeasureProviderContract :
        PositiveDoubleMeasureProvider<IMeasure<double>, PositiveDoubleMeasureProviderContract>
    {
        /// <summary>
        /// This type only fixes the generic arguments of PositiveDoubleMeasureProvider. It can't be
        /// constructed, and all of its overrides throw.
        /// </summary>
        private PositiveDoubleMeasureProviderContract()
        {
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        protected override IMeasure<double> DefaultMeasure
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        protected override IMeasure<double> InvariantMeasure
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        protected override double EpsilonInvariantValue
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// DO NOT USE! USED INTERNALLY!
        /// </summary>
        protected override string GetString(DoubleMeasureValue<IMeasure<double>> value,
            string format, System.IFormatProvider formatProvider)
        {
            // Always throws NotSupportedException; no formatting happens here.
            throw new System.NotSupportedException();
        }
    }
}
