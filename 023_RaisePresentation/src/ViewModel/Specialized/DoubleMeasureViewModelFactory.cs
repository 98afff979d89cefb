/*
 * Singleton factory that hands out DoubleMeasureViewModel objects for one measure type through
 * IDoubleMeasureViewModelFactory. It keeps the view models it manages in a measure-keyed
 * collection and takes part in localization refreshes through ILocalizable.
 */
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.ObjectModel;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Provides a factory for <see cref="DoubleMeasureViewModel{TMeasure}"/> objects.
    /// </summary>
    internal sealed class DoubleMeasureViewModelFactory<TMeasure>
    : Singleton<DoubleMeasureViewModelFactory<TMeasure>>, IDoubleMeasureViewModelFactory<TMeasure>
        where TMeasure : IMeasure<double> {

        /// <summary>
        /// View models held by the factory, keyed by their measure.
        /// </summary>
        private readonly DoubleMeasureViewModelCollection<TMeasure> items;

        #region IDoubleMeasureViewModelFactory Members

        public DoubleMeasureViewModel<TMeasure> CreateViewModel(TMeasure measure) {
            DoubleMeasureViewModel<TMeasure> result = null;
            return result;
        }

        #endregion

        #region ILocalizable Members

        public void UpdateLocalization() {
        }

        #endregion
    }
}
