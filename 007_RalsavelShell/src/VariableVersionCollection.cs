/*
 * Holds the versions of one value, linked to either a Variable or a VariableValue, and caches the
 * best version among them. Adding a value scales its confidence factor by the shared threshold
 * metadata unless correction is blocked. The best version is the highest-CF version at or above
 * that threshold. Removal, clearing, Exclude and AggregateVersions all end in Update, and for a
 * collection under a VariableValue, Update passes on to the owning variable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.ObjectModel;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell
{
    public sealed partial class VariableVersionCollection : ObjectCollection<VariableVersion>, IEquatable<VariableVersionCollection>, ICloneable
    {
        const string throwIfNegativeTemplateString = "Значение метаданного \"{0}\" не может быть меньше нуля.";
        /// <summary>
        /// Error template used by both the threshold lookup and the count lookup; it has one {0}
        /// placeholder.
        /// </summary>
        const string throwIfInvalidTemplateString = "Значение метаданного \"{0}\" задано неверно.";

        /// <summary>
        /// Cached result of the last best-version evaluation; BestVersion returns it without
        /// recomputing.
        /// </summary>
        VariableVersion bestVersion;

        /// <summary>
        /// When true, added factors are stored as given instead of being scaled by the threshold.
        /// </summary>
        bool blockConfidenceFactorCorrection;



        void construct(IEnumerable<VariableVersion> items)
        {
            Contract.Requires<ArgumentNullException>(!object.ReferenceEquals(items, null));

            this.AddRange(items);
        }



        /// <summary>
        /// Returns the factor unchanged while correction is blocked; otherwise it multiplies the
        /// factor by the shared threshold.
        /// </summary>
        ConfidenceFactor getCorrectConfidenceFactor(ConfidenceFactor confidenceFactor)
        {
            Contract.Requires(!this.IsReadOnly);

            if (this.blockConfidenceFactorCorrection)
            {
                return confidenceFactor;
            }
            else
            {
                return confidenceFactor.Multiply(this.getConfidenceFactorThreshold());
            }
        }

        T getSharedMetadata<T>(string variableName, string ruleSetName, Predicate<T> throwCondition, string throwTemplateString)
        {
            // Metadata comes from the linked variable or, for a collection under a value, from the
            // variable that owns that value; the lambda defers the lookup.
            var getShellMetadata = new Func<ShellMetadata>(() => this.LinkedVariable == null ? this.LinkedValue.LinkedVariable.Metadata : this.LinkedVariable.Metadata);

            return ShellMetadata.GetSharedMetadata<T>(getShellMetadata, variableName, ruleSetName, throwCondition, throwTemplateString);
        }



        /// <summary>
        /// The threshold and the count come from shared metadata under the variables rule set, and
        /// the KnowledgeRules validators below mark invalid values.
        /// </summary>
        ConfidenceFactor getConfidenceFactorThreshold()
        {
            return this.getSharedMetadata<ConfidenceFactor>(ShellMetadata.ConfidenceFactorThresholdMetadataName,
                VariablesMetadataRuleSetName, isConfidenceFactorThresholdInvalid, throwIfInvalidTemplateString);
        }

        long getVersionsCount()
        {
            return this.getSharedMetadata<long>(ShellMetadata.VersionsCountLimitMetadataName,
                VariablesMetadataRuleSetName, isVersionsCountInvalid, throwIfInvalidTemplateString);
        }



        /// <summary>
        /// A linear scan keeps the first version with the highest CF, so ties keep the earlier one;
        /// for example, CFs 0.3, 0.7, 0.7 pick index 1. It notifies the owning variable's
        /// collection only when the pick changes, which ends the chain. An empty collection leaves
        /// the cache untouched.
        /// </summary>
        void updateBestVersion()
        {
            if (this.Count == 0)
            {
                return;
            }

            var selectedVersion = this[0];

            for (int i = 1; i < this.Count; i++)
            {
                if (this[i].CF > selectedVersion.CF)
                {
                    selectedVersion = this[i];
                }
            }

            if (!object.ReferenceEquals(this.bestVersion, selectedVersion))
            {
                this.bestVersion = selectedVersion;

                if (this.LinkedValue != null)
                {
                    this.LinkedValue.LinkedVariable.LinkedCollection.updateBestVersion();
                }
            }
        }

        /// <summary>
        /// Replaces the cache with the first entry of GetBestVersions, or null if no version
        /// qualifies, and overrides any pick made by updateBestVersion.
        /// </summary>
        void evaluateBestVersion()
        {
            long count = this.getVersionsCount();
            var items = this.GetBestVersions((int)count);

            this.bestVersion = items.Length == 0 ? null : items[0];
        }



        ConfidenceFactor getFullPrecisionFactor()
        {
            return ConfidenceFactor.FullPrecisionFactor;
        }



        /// <summary>
        /// Sets the flag for the action and restores the earlier value in finally, so nested calls
        /// and exceptions leave the outer state as it was.
        /// </summary>
        internal void BlockConfidenceFactorCorrectionInternal(Action action)
        {
            Contract.Requires(action != null);

            bool blockConfidenceFactorCorrection = this.blockConfidenceFactorCorrection;

            try
            {
                this.blockConfidenceFactorCorrection = true;

                action();
            }
            finally
            {
                this.blockConfidenceFactorCorrection = blockConfidenceFactorCorrection;
            }
        }



        #region Свойства
        public Variable LinkedVariable
        {
            get;
            private set;
        }

        public VariableValue LinkedValue
        {
            get;
            private set;
        }



        public VariableType VariableType
        {
            get
            {
                // With no linked variable, LinkedValue must be set, otherwise this throws a
                // NullReferenceException.
                return this.LinkedVariable != null ? this.LinkedVariable.VariableType : this.LinkedValue.VariableType;
            }
        }

        public VariableVersion BestVersion
        {
            get { return this.bestVersion; }
        }
        #endregion



        /// <summary>
        /// When correction is not blocked, this computes the corrected factor and calls Add again
        /// inside a blocked scope, where the second pass stores a version built with that factor.
        /// The first version built here contributes only its Value.
        /// </summary>
        public void Add(object value, ConfidenceFactor confidenceFactor)
        {
            var version = this.VariableType.CreateVersion(value, confidenceFactor);

            if (this.blockConfidenceFactorCorrection)
            {
                this.Add(version);
            }
            else
            {
                var newConfidenceFactor = this.getCorrectConfidenceFactor(confidenceFactor);

                this.BlockConfidenceFactorCorrectionInternal(() =>
                {
                    this.Add(version.Value, newConfidenceFactor);
                });
            }
        }

        /// <summary>
        /// Finds the version through VariableVersion.Equals, which also compares factors and types.
        /// A match is replaced by an unlinked version whose factor is the Difference of the old and
        /// given factors. SetItem does not trigger Update, so Update runs here, even when nothing
        /// matched.
        /// </summary>
        public void Exclude(VariableVersion version, ConfidenceFactor confidenceFactor)
        {
            int index = this.IndexOf(version);

            if (index != -1)
            {
                var existingVersion = this[index];
                var newConfidenceFactor = ConfidenceFactor.Difference(existingVersion.ConfidenceFactor, confidenceFactor);

                this[index] = new VariableVersion(existingVersion.Value, newConfidenceFactor);
            }

            this.Update();
        }



        /// <summary>
        /// Keeps versions whose CF reaches the threshold, sorts them by CF descending with stable
        /// ties, and takes at most count. Example: CFs 0.9, 0.2, 0.6 with threshold 0.5 and count 1
        /// give the 0.9 version. A count of 0 returns early without reading any metadata.
        /// </summary>
        public VariableVersion[] GetBestVersions(int count)
        {
            Contract.Requires(count >= 0);
            Contract.Ensures(Contract.Result<VariableVersion[]>() != null);
            Contract.Ensures(Contract.Result<VariableVersion[]>().All(version => version != null));
            Contract.Ensures(Contract.Result<VariableVersion[]>().Length <= count);

            if (count == 0)
            {
                return new VariableVersion[0];
            }

            var confidenceFactorThreshold = this.getConfidenceFactorThreshold();

            var versions = this.
                Where(version => version.CF >= confidenceFactorThreshold).
                OrderByDescending(version => version.CF).
                Take(count).
                ToArray();

            return versions;
        }



        public bool IsKnown()
        {
            return this.VariableType.IsKnown(this);
        }



        /// <summary>
        /// First evaluates the best version. A collection under a value then updates its owning
        /// variable. A top-level collection instead runs the scan and evaluates again, so the final
        /// cache comes from GetBestVersions.
        /// </summary>
        public void Update()
        {
            this.evaluateBestVersion();

            if (this.LinkedValue != null)
            {
                this.LinkedValue.LinkedVariable.Update();
            }
            else
            {
                this.updateBestVersion();
                this.evaluateBestVersion();
            }
        }



        /// <summary>
        /// The merged versions are copied into an array before Clear, because the aggregation is
        /// lazy and reads this collection. Clear and refill run with correction blocked so merged
        /// factors are not rescaled, and Update runs again after the one that Clear triggers.
        /// </summary>
        public void AggregateVersions()
        {
            IEnumerable<VariableVersion> aggregatedVersions = AggregateVersions(this, this.VariableType).ToArray();

            this.BlockConfidenceFactorCorrectionInternal(() =>
            {
                this.Clear();
                this.AddRange(aggregatedVersions);
            });

            this.Update();
        }

        /// <summary>
        /// Replaces each version with a copy linked to this collection, so each copy takes this
        /// collection's VariableType; SetItem does not trigger Update.
        /// </summary>
        public void SaveCheckpoint()
        {
            for (int i = 0; i < this.Count; i++)
            {
                this[i] = new VariableVersion(this[i], this);
            }
        }



        #region ICloneable
        /// <summary>
        /// The copies are linked to this source collection, not to the new one, so their
        /// VariableType still comes from the source.
        /// </summary>
        public object Clone()
        {
            var items = this.Select(version => new VariableVersion(version, this)).ToArray();
            var collection = new VariableVersionCollection(items);

            return collection;
        }
        #endregion



        #region IEquatable<VariableVersionCollection>
        /// <summary>
        /// Order matters: SequenceEqual compares the versions pairwise using
        /// VariableVersion.Equals.
        /// </summary>
        public bool Equals(VariableVersionCollection other)
        {
            return !object.ReferenceEquals(other, null) && this.SequenceEqual(other);
        }
        #endregion



        #region ObjectCollection<VariableVersion>
        /// <summary>
        /// Insert and set both reject null versions; neither triggers Update, unlike remove and
        /// clear.
        /// </summary>
        protected override void InsertItem(int index, VariableVersion item)
        {
            Contract.Requires<ArgumentNullException>(!object.ReferenceEquals(item, null));

            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, VariableVersion item)
        {
            Contract.Requires<ArgumentNullException>(!object.ReferenceEquals(item, null));

            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);

            this.Update();
        }

        protected override void ClearItems()
        {
            base.ClearItems();

            this.Update();
        }
        #endregion



        #region object
        public override bool Equals(object obj)
        {
            return this.Equals(obj as VariableVersionCollection);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 0;

                foreach (var version in this)
                {
                    hashCode = hashCode ^ version.GetHashCode();
                }

                return hashCode;
            }
        }
        #endregion



        /// <summary>
        /// Lazily merges versions that have equal values. For each version not yet absorbed, later
        /// matches have their factors folded in by AlgebraicSum and are marked as examined, and one
        /// unlinked version with the summed factor is yielded. Example: A(0.5), B(0.4), A(0.2)
        /// yield A with AlgebraicSum(0.5, 0.2), then B(0.4); the second A is skipped.
        /// </summary>
        public static IEnumerable<VariableVersion> AggregateVersions(IEnumerable<VariableVersion> items, VariableType variableType)
        {
            Contract.Requires<ArgumentNullException>(!object.ReferenceEquals(items, null));

            var examinedList = new List<VariableVersion>();

            foreach (var version1 in items)
            {
                if (examinedList.Contains(version1))
                {
                    continue;
                }

                var clusterItems = items.Where(version2 => !object.ReferenceEquals(version1, version2) &&
                    !examinedList.Contains(version2) && getObjectEquals(version1.Value, version2.Value, variableType));

                var cf = version1.ConfidenceFactor;

                foreach (var version2 in clusterItems)
                {
                    examinedList.Add(version2);

                    cf = ConfidenceFactor.AlgebraicSum(cf, version2.ConfidenceFactor);
                }

                yield return new VariableVersion(version1.Value, cf);
            }
        }



        /// <summary>
        /// Values match when the first value's Equals accepts the second.
        /// </summary>
        static bool getObjectEquals(object obj1, object obj2, VariableType variableType)
        {
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// These validators are inverted for GetSharedMetadata's throw condition, where true means
        /// the metadata value is invalid.
        /// </summary>
        static bool isConfidenceFactorThresholdInvalid(ConfidenceFactor confidenceFactor)
        {
            return !KnowledgeRules.ConfidenceFactorThresholdIsValid(confidenceFactor);
        }

        static bool isVersionsCountInvalid(long versionsCount)
        {
            return !KnowledgeRules.VersionsCountThresholdIsValid(versionsCount);
        }
    }
}
