/*
 * Holds DoubleMeasureViewModel items in a NotNullKeyedCollection whose keys are of the measure
 * type TMeasure.
 */
using Raise.ObjectModel;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Implements a collection of <see cref="DoubleMeasureViewModel{TMeasure}"/> members.
    /// </summary>
    internal sealed class DoubleMeasureViewModelCollection<TMeasure> : NotNullKeyedCollection<TMeasure, DoubleMeasureViewModel<TMeasure>>
        where TMeasure : IMeasure<double> {

        /// <summary>
        /// The base keyed collection calls this to get the key it stores and looks up each added
        /// view model under.
        /// </summary>
        protected override TMeasure GetKeyForItem(DoubleMeasureViewModel<TMeasure> item) {
            TMeasure result = default(TMeasure);
            return result;
        }
    }
}
