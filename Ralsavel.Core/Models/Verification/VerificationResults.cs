namespace Ralsavel.Core.Models.Verification
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Linq;

    /// <summary>
    /// Представляет результаты верификации.
    /// </summary>
    [Serializable]
    public sealed class VerificationResults
    {
        /// <summary>
        /// Представляет ошибки верификации.
        /// </summary>
        private readonly VerificationResultItemCollection errors;

        /// <summary>
        /// Представляет предупреждения верификации.
        /// </summary>
        private readonly VerificationResultItemCollection warnings;

        /// <summary>
        /// Initializes a new instance of the <see cref="VerificationResults"/> class.
        /// </summary>
        /// <param name="errors">The errors of verification.</param>
        /// <param name="warnings">The warnings of verification.</param>
        internal VerificationResults(IEnumerable<VerificationResultItem> errors, 
            IEnumerable<VerificationResultItem> warnings)
        {
            // The sequences may be lazy results of filterResults, and are enumerated into
            // collections here.
            this.errors = new VerificationResultItemCollection(errors);
            this.warnings = new VerificationResultItemCollection(warnings);
        }

        /// <summary>
        /// Returns results filtered by specified verification filter and sensitive to specified <paramref name="filteredTypes"/>.
        /// </summary>
        /// <param name="filter">Verification filter for filtering <see cref="VerificationInfoItem"/> objects.</param>
        /// <param name="filteredTypes">Filtered types of <see cref="VerificationResultItem"/>.</param>
        /// <param name="filterInnerResults">Indicates whether filter inner results of <paramref name="filteredTypes"/>.</param>
        /// <returns>New verification results sensitive to specified filter.</returns>
        public VerificationResults Filter(
            IVerificationFilter filter, 
            IEnumerable<VerificationItemType> filteredTypes, 
            bool filterInnerResults = true)
        {
            return this.filter(filter, filteredTypes, filterInnerResults);
        }

        /// <summary>
        /// Returns results filtered by specified verification filter.
        /// </summary>
        /// <param name="filter">Verification filter for filtering <see cref="VerificationInfoItem"/> objects.</param>
        /// <param name="filterInnerResults">Indicates whether filter inner results.</param>
        /// <returns>New verification results sensitive to specified filter.</returns>
        public VerificationResults Filter(
            IVerificationFilter filter, 
            bool filterInnerResults = true)
        {
            // By default both errors and warnings are filtered.
            return this.Filter(filter, 
                new[] { VerificationItemType.Error, VerificationItemType.Warning }, 
                filterInnerResults);
        }

        /// <summary>
        /// Returns results filtered by specified verification filter and sensitive to specified <paramref name="filteredTypes"/>.
        /// </summary>
        /// <param name="filter">Verification filter for filtering <see cref="VerificationInfoItem"/> objects.</param>
        /// <param name="filteredTypes">Filtered types of <see cref="VerificationResultItem"/>.</param>
        /// <param name="filterInnerResults">Indicates whether filter inner results of <paramref name="filteredTypes"/>.</param>
        /// <returns>New verification results sensitive to specified filter.</returns>
        private VerificationResults filter(
            IVerificationFilter filter, 
            IEnumerable<VerificationItemType> filteredTypes,
            bool filterInnerResults)
        {
            // An empty filter returns this same instance, not a copy, so callers must not assume a
            // new object.
            if (filter.IsEmpty)
            {
                return this;
            }

            // filteredTypes is enumerated only when there are errors, so a null list fails only on
            // non-empty results.
            bool containsErrors = this.Errors.Count > 0 && 
                filteredTypes.Contains(VerificationItemType.Error);
            
            // A collection that is not filtered is reused as is, not copied.
            var filteredErrors = containsErrors ? 
                filterResults(this.Errors, filter, filteredTypes, filterInnerResults) :
                this.Errors;
            
            bool containsWarnings = this.Warnings.Count > 0 && 
                filteredTypes.Contains(VerificationItemType.Warning);

            var filteredWarnings = containsWarnings ?
                filterResults(this.Warnings, filter, filteredTypes, filterInnerResults) :
                this.Warnings;

            bool filterWasApplied = containsErrors || containsWarnings;
            
            // When neither kind was filtered, this instance is returned. A new object is built
            // only when at least one collection went through the filter.
            if (!filterWasApplied)
            {
                return this;
            }

            return new VerificationResults(filteredErrors, filteredWarnings);
        }

        /// <summary>
        /// Filters <see cref="VerificationInfoItem"/> objects and <paramref name="filteredTypes"/> of verification results belonging to these objects.
        /// </summary>
        /// <param name="resultingItems">Verification results for filtering.</param>
        /// <param name="filter">Verification filter for filtering <see cref="VerificationInfoItem"/> objects.</param>
        /// <param name="filterInnerResults">Indicates whether filter inner results of <paramref name="filteredTypes"/>.</param>
        /// <param name="filteredTypes">Filtered types of <see cref="VerificationResultItem"/>.</param>
        /// <returns>Collection of the filtered verification result items.</returns>
        private static IEnumerable<VerificationResultItem> filterResults(
            IEnumerable<VerificationResultItem> resultingItems, 
            IVerificationFilter filter,
            IEnumerable<VerificationItemType> filteredTypes,
            bool filterInnerResults)
        {
            // Items rejected by the filter are dropped whole, together with their inner results.
            // Kept items that have inner results are rebuilt with the same filter and types.
            return resultingItems.Where(item => filter.Filter(item.Info)).Select(item =>
            {
                if (filterInnerResults && item.HasInnerResults)
                {
                    // The recursion goes through the private filter, so inner results get the same
                    // filteredTypes and flag. Its depth equals the nesting depth of inner results.
                    var innerResults = item.InnerResults.filter(
                        filter, filteredTypes, filterInnerResults);
                    
                    // Inner results that end up with neither errors nor warnings are passed as
                    // null instead of as an empty object.
                    return new VerificationResultItem(item.Info,
                        innerResults.IsEmpty ? null : innerResults);
                }

                return item;
            }).Where(item => item != null);
        }

        /// <summary>
        /// Возвращает ошибки верификации.
        /// </summary>
        public VerificationResultItemCollection Errors
        {
            get
            {
                return this.errors;
            }
        }

        /// <summary>
        /// Возвращает предупреждения верификации.
        /// </summary>
        public VerificationResultItemCollection Warnings
        {
            get
            {
                return this.warnings;
            }
        }

        /// <summary>
        /// Возвращает значение, определяющее, является ли верификация успешной.
        /// </summary>
        public bool IsSuccessful
        {
            get
            {
                // Warnings do not affect success; only errors do.
                return this.Errors.Count == 0;
            }
        }

        /// <summary>
        /// Возвращает значение, определяющее, отсутствуют ли в верификации как
        /// ошибки, так и предупреждения.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return this.Errors.Count == 0 && this.Warnings.Count == 0;
            }
        }
    }
}
