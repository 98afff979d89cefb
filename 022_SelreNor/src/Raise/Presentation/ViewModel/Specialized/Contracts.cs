using System;


namespace Raise.Presentation.ViewModel.Specialized
{
    // == IDoubleMeasureViewModelFactory ==

    using System.Diagnostics.Contracts;

    using Raise.Measures;
    using Raise.ObjectModel;
    using Raise.Presentation.Localization;

    [ContractClassFor(typeof(IDoubleMeasureViewModelFactory<IMeasure<double>>))]
    internal abstract class IDoubleMeasureViewModelFactoryContract : IDoubleMeasureViewModelFactory<IMeasure<double>>, ILocalizable
    {
        private IDoubleMeasureViewModelFactoryContract()
        {
        }

        // == Factory Methods ==

        public DoubleMeasureViewModel<IMeasure<double>> CreateViewModel(IMeasure<double> measure)
        {
            #region Requires

            Contract.Requires(measure != null);

            #endregion

            Contract.Ensures(Contract.Result<DoubleMeasureViewModel<IMeasure<double>>>() != null);

            // Don't allow instantiation of the abstract base class.
            throw new System.NotSupportedException();
        }

        // == ILocalizable implementation ==

        public abstract void UpdateLocalization();
    }


    // == ISettingMeasures ==

    [ContractClassFor(typeof(ISettingMeasures))]
    internal abstract class ISettingMeasuresContract : ISettingMeasures
    {
        private ISettingMeasuresContract()
        {
        }

        // == Properties ==

        public IDistanceMeasure DistanceMeasure
        {
            get
            {
                Contract.Ensures(Contract.Result<IDistanceMeasure>() != null);

                // Don't allow instantiation of the abstract base class.
                throw new System.NotSupportedException();
            }
        }

        public IAngleMeasure AngleMeasure
        {
            get
            {
                Contract.Ensures(Contract.Result<IAngleMeasure>() != null);

                // Don't allow instantiation of the abstract base class.
                throw new System.NotSupportedException();
            }
        }

        public ITimeMeasure TimeMeasure
        {
            get
            {
                Contract.Ensures(Contract.Result<ITimeMeasure>() != null);

                // Don't allow instantiation of the abstract base class.
                throw new System.NotSupportedException();
            }
        }

        public string DistanceMeasureText
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // Don't allow instantiation of the abstract base class.
                throw new System.NotSupportedException();
            }
        }

        public string AngleMeasureText
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // Don't allow instantiation of the abstract base class.
                throw new System.NotSupportedException();
            }
        }

        public string TimeMeasureText
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // Don't allow instantiation of the abstract base class.
                throw new System.NotSupportedException();
            }
        }

        public string AngleTextFormat
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // Don't allow instantiation of the abstract base class.
                throw new System.NotSupportedException();
            }
        }

        public string AngleMeasureFormatString
        {
            get
            {
                int placeholders = 1;
                Contract.Ensures(MessageHelper.TemplateIsValid(Contract.Result<string>(), placeholders));

                // Don't allow instantiation of the abstract base class.
                throw new System.NotSupportedException();
            }
        }
    }
}

#if !CLR4
namespace System.Diagnostics.Contracts
{
    /// <summary>Used to indicate that the contracts in this assembly are labeled, but outside of the source language.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ContractDeclarativeAssemblyAttribute : Attribute {}
}
#endif
