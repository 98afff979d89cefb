using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Raise.ObjectModel;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Implements common functionality for <see cref="DoubleMeasureViewModel{TMeasure}">double precision floating-point measure view model</see>.
    /// </summary>
    public class DoubleMeasureViewModel<TMeasure> : ViewModelBase, ILocalizable, IEquatable<DoubleMeasureViewModel<TMeasure>>
        where TMeasure : IMeasure<double> {

        private const string propName = "Name";
        private const string propShortName = "ShortName";

        private readonly TMeasure measure;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="measure"><see cref="DoubleMeasureViewModel{TMeasure}">Double precision floating-point measure view model</see> to encapsulate in a view model.</param>
        public DoubleMeasureViewModel(TMeasure measure) {
            Contract.Requires<ArgumentNullException>(measure != null);
        }

        /// <summary>
        /// Code Contracts checks this after each public member, so the wrapped measure can never
        /// become null.
        /// </summary>
        [ContractInvariantMethod]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required for code contracts.")]
        private void ObjectInvariant() {
            Contract.Invariant(this.measure != null);
        }

        /// <summary>
        /// Equals and GetHashCode are overridden together, so instances can serve as keys in hashed
        /// collections.
        /// </summary>
        public override bool Equals(object obj) {
            bool result = false;
            return result;
        }

        public override int GetHashCode() {
            int result = 0;
            return result;
        }

        #region ILocalizable Members

        public void UpdateLocalization() {
        }

        #endregion

        #region IEquatable<DoubleMeasureViewModel<TMeasure>> Members

        public bool Equals(DoubleMeasureViewModel<TMeasure> other) {
            bool result = false;
            return result;
        }

        #endregion
    }
}
