using System;
using System.Diagnostics.Contracts;
using Raise.ObjectModel;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Represents a keyed collection of <see cref="DoubleMeasureViewModel{TMeasure}"/> objects.
    /// </summary>
    /// <typeparam name="TMeasure">The type of the measured quantity.</typeparam>
    internal sealed class DoubleMeasureViewModelCollection<TMeasure> : NotNullKeyedCollection<TMeasure, DoubleMeasureViewModel<TMeasure>>
        where TMeasure : IMeasure<Double>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleMeasureViewModelCollection{TMeasure}"/> class.
        /// </summary>
        public DoubleMeasureViewModelCollection()
        { }

        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <param name="item">The element from which to extract the key.</param>
        /// <returns>The key for the specified element.</returns>
        protected override TMeasure GetKeyForItem(DoubleMeasureViewModel<TMeasure> item)
        {
            // The measure is the item's key, so it must not change while the item is in the
            // collection. Two view models for equal measures cannot both be held.
            return item.Measure;
        }

        /// <summary>
        /// Creates a new view model for the given measure if it does not exist already in the collection, otherwise
        /// return the view model actually present in the collection.
        /// </summary>
        /// <param name="measure">The measured quantity.</param>
        /// <returns>A view model wrapping the given measured quantity.</returns>
        public DoubleMeasureViewModel<TMeasure> CreateOrGet(TMeasure measure)
        {
            // A null measure could be neither looked up nor used as a key.
            Contract.Requires(measure != null);
            Contract.Ensures(Contract.Result<DoubleMeasureViewModel<TMeasure>>() != null);

            // Get the correct view model or create a new one.
            DoubleMeasureViewModel<TMeasure> viewModel = Contains(measure) ? this[measure]
                : new DoubleMeasureViewModel<TMeasure>(measure).Also(Add);

            // Contains is checked first, so repeated calls with an equal measure return the one
            // stored instance instead of adding a second entry.
            return viewModel;
        }
    }
}
