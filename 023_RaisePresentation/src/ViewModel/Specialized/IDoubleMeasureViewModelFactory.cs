/*
 * Declares the factory contract for creating DoubleMeasureViewModel objects from a measure and
 * refreshing their localization, and attaches a Code Contracts contract class to it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.ObjectModel;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Links the interface to its contract class so the contract rewriter applies that class's
    /// conditions to implementations.
    /// </summary>
    [ContractClass(typeof(IDoubleMeasureViewModelFactoryContract))]
    internal interface IDoubleMeasureViewModelFactory<TMeasure> : ILocalizable
        where TMeasure : IMeasure<double> {
        [SuppressMessage("Microsoft.Contracts", "Nonnull-3", Justification = "SingletonFactory.CreateObject() will never return null.")]
        DoubleMeasureViewModel<TMeasure> CreateViewModel(TMeasure measure);
    }

    [ContractClassFor(typeof(IDoubleMeasureViewModelFactory<IMeasure<double>>))]
    internal abstract partial class IDoubleMeasureViewModelFactoryContract : IDoubleMeasureViewModelFactory<IMeasure<double>>, ILocalizable {
        #region Implementation of ILocalizable

        /// <summary>
        /// Left abstract because the contract class only carries conditions and is never run
        /// directly.
        /// </summary>
        public abstract void UpdateLocalization();

        #endregion

        /// <summary>
        /// The private constructor keeps other types from deriving from the contract class.
        /// </summary>
        private IDoubleMeasureViewModelFactoryContract() {}
    }
}
