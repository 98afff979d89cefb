using Ralsavel.Collections;
using Ralsavel.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents an information object about
    /// records that were processed by manager.
    /// </summary>
    public sealed class ManagerProcessResult : MarshalByRefObject
    {
        #region Fields

        private readonly ReadOnlyCollection<ManagerRecord> records;
        private readonly bool isSuccessful;
        #endregion

        #region Public

        #region Class

        #region Static

        /// <summary>
        /// Creates an instance of the <see cref="ManagerProcessResult" /> class
        /// using specified sender token and a key.
        /// </summary>
        /// <param name="token">Manager processor sender token.</param>
        /// <param name="tokenKey">Manager processor sender key.</param>
        /// <returns>Created instance.</returns>
        public static ManagerProcessResult Create(ManagerProcessToken token, object tokenKey)
        {
            // Only the token's own key, which it never exposes, passes this check, so results are
            // created only by the token itself.
            token.CheckKey(tokenKey);
            var records = token.Records;

            return new ManagerProcessResult(records);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerProcessResult" /> class
        /// using specified records.
        /// </summary>
        /// <param name="processedRecords">Records.</param>
        private ManagerProcessResult(ReadOnlyCollection<ManagerRecord> processedRecords)
        {
            this.records = processedRecords;
            // An empty record set counts as successful. Otherwise every record must report a true
            // inference result.
            this.isSuccessful = this.RecordsCount == 0 || processedRecords.All(record => record.InferenceResult);
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets a collection of processed records.
        /// </summary>
        public ReadOnlyCollection<ManagerRecord> Records { get { return this.records; } }

        /// <summary>
        /// Gets a count of processed records.
        /// </summary>
        public int RecordsCount { get { return this.records.Count; } }

        /// <summary>
        /// Gets a value whether all records have been processed successfully.
        /// </summary>
        public bool IsSuccessful { get { return this.isSuccessful; } }
        #endregion

        #region Methods

        /// <summary>
        /// Gets an enumerator that iterates through a collection of <see cref="ResourceCollection" />.
        /// </summary>
        /// <returns>An enumerator that iterates through a collection of <see cref="ResourceCollection" />.</returns>
        public IEnumerator<ResourceCollection> GetResourcesEnumerator()
        {
            // Resources are read lazily, at the time each item is enumerated.
            foreach (var record in this.Records)
            {
                var resources = record.Resources;
                yield return resources;
            }
        }
        #endregion

        #endregion
    }
}
