/*
 * The Code Contracts contract class for ISettingMeasures. Every getter only throws
 * NotSupportedException and states no Contract conditions, so this class adds no checks to
 * implementers as it stands. To add preconditions or postconditions for the interface, you would
 * put them in these getters.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using SelreNor.Raise.Measures;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    [ContractClassFor(typeof (ISettingMeasures))]
    internal abstract class ISettingMeasuresContract : ISettingMeasures
    {
        /// <summary>
        /// Private, so the class cannot be created or derived from outside itself.
        /// </summary>
        private ISettingMeasuresContract()
        { }

        #region ISettingMeasures Members

        public IDistanceMeasure DistanceMeasure
        {
            get { throw new NotSupportedException(); }
        }

        public IAngleMeasure AngleMeasure
        {
            get { throw new NotSupportedException(); }
        }

        public ITimeMeasure TimeMeasure
        {
            get { throw new NotSupportedException(); }
        }

        public string DistanceMeasureText
        {
            get { throw new NotSupportedException(); }
        }

        public string AngleMeasureText
        {
            get { throw new NotSupportedException(); }
        }

        public string TimeMeasureText
        {
            get { throw new NotSupportedException(); }
        }

        public string AngleTextFormat
        {
            get { throw new NotSupportedException(); }
        }

        public string AngleMeasureFormatString
        {
            get { throw new NotSupportedException(); }
        }

        #endregion
    }
}
