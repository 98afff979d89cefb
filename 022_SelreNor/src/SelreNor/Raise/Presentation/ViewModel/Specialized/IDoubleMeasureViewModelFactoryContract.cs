/*
 * The Code Contracts contract class for IDoubleMeasureViewModelFactory closed over
 * IMeasure<double>. It also satisfies ILocalizable by leaving UpdateLocalization abstract. It is
 * abstract and has a private constructor, so no outside code can create it or derive from it.
 * CreateViewModel states no contract conditions and only throws NotSupportedException.
 */
using SelreNor.Raise.ObjectModel;
using System;
using System.Diagnostics.Contracts;
using SelreNor.Raise.Presentation.Localization;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    // подробно здесь: http://www.codeproject.com/Articles/183012/Code-Contracts-From-What-They-Are-To-How-to-Use-Th

    [ContractClassFor(typeof(IDoubleMeasureViewModelFactory<IMeasure<double>>))]
    abstract class IDoubleMeasureViewModelFactoryContract : IDoubleMeasureViewModelFactory<IMeasure<double>>, ILocalizable
    {
        #region ILocalizable Members

        public abstract void UpdateLocalization();

        #endregion

        private IDoubleMeasureViewModelFactoryContract()
        { }

        #region IDoubleMeasureViewModelFactory<IMeasure<double>> Members

        public DoubleMeasureViewModel<IMeasure<double>> CreateViewModel(IMeasure<double> measure)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
