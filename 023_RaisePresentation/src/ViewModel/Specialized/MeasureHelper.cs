/*
 * Maps string keys to measure objects for three kinds of unit: distance, time and angle. Each kind
 * has the same shape: a key-to-measure lookup, the reverse measure-to-key lookup, a readonly
 * default measure, a private InternalMeasureDictionary of its own, and enumerations of the
 * supported measures and keys. The angle kind adds two string-to-string tables, one of text
 * templates and one of numeric format strings, each readable by key or by measure.
 * GetSettingMeasures takes one key of each kind and returns an ISettingMeasures.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Raise.Localization;
using Raise.Measures;
using Raise.ObjectModel;
using Raise.ObjectModel.Localization;
using Raise.Presentation;

namespace Raise.Presentation.ViewModel.Specialized
{
    public static class MeasureHelper
    {
        #region distance

        /// <summary>
        /// The key must be non-null; a null key fails the contract with ArgumentNullException.
        /// Empty or unknown keys are not excluded by the contract.
        /// </summary>
        public static IDistanceMeasure GetDistanceMeasure(string measureKey)
        {
            Contract.Requires<ArgumentNullException>(measureKey != null);

            return default(IDistanceMeasure);
        }

        /// <summary>
        /// This is the reverse of GetDistanceMeasure. The measure must be non-null, with
        /// ArgumentNullException as the declared failure.
        /// </summary>
        public static string GetDistanceMeasureKey(IDistanceMeasure measure)
        {
            Contract.Requires<ArgumentNullException>(measure != null);

            return default(string);
        }

        /// <summary>
        /// The measure offered as the distance default. Being static readonly, it can only be
        /// assigned in a static initializer or the static constructor, so callers always see the
        /// same instance.
        /// </summary>
        public static readonly IDistanceMeasure DefaultDistanceMeasure;

        /// <summary>
        /// Per-kind store for distance measures. The time and angle groups each keep a separate
        /// instance of the same generic type, so the three kinds never share entries.
        /// </summary>
        private static readonly InternalMeasureDictionary<IDistanceMeasure> distanceMeasures;

        /// <summary>
        /// Exposed as IEnumerable, so callers can enumerate the measures but cannot add to or
        /// remove from the set through this property.
        /// </summary>
        public static IEnumerable<IDistanceMeasure> SupportedDistanceMeasures
        {
            get
            {
                return default(IEnumerable<IDistanceMeasure>);
            }
        }

        public static IEnumerable<string> SupportedDistanceMeasureKeys
        {
            get
            {
                return default(IEnumerable<string>);
            }
        }

        #endregion distance

        #region time

        /// <summary>
        /// Same contract as the distance lookup: a non-null key, or ArgumentNullException.
        /// </summary>
        public static ITimeMeasure GetTimeMeasure(string measureKey)
        {
            Contract.Requires<ArgumentNullException>(measureKey != null);

            return default(ITimeMeasure);
        }

        public static string GetTimeMeasureKey(ITimeMeasure measure)
        {
            Contract.Requires<ArgumentNullException>(measure != null);

            return default(string);
        }

        public static readonly ITimeMeasure DefaultTimeMeasure;

        /// <summary>
        /// Time counterpart of distanceMeasures, typed to ITimeMeasure.
        /// </summary>
        private static readonly InternalMeasureDictionary<ITimeMeasure> timeMeasures;

        public static IEnumerable<ITimeMeasure> SupportedTimeMeasures
        {
            get
            {
                return default(IEnumerable<ITimeMeasure>);
            }
        }

        public static IEnumerable<string> SupportedTimeMeasureKeys
        {
            get
            {
                return default(IEnumerable<string>);
            }
        }

        #endregion time

        #region angle

        /// <summary>
        /// Same contract as the other lookups: a null key fails with ArgumentNullException.
        /// </summary>
        public static IAngleMeasure GetAngleMeasure(string measureKey)
        {
            Contract.Requires<ArgumentNullException>(measureKey != null);

            return default(IAngleMeasure);
        }

        public static string GetAngleMeasureKey(IAngleMeasure measure)
        {
            Contract.Requires<ArgumentNullException>(measure != null);

            return default(string);
        }

        public static readonly IAngleMeasure DefaultAngleMeasure;

        private static readonly InternalMeasureDictionary<IAngleMeasure> angleMeasures;

        /// <summary>
        /// Only the angle kind keeps a separate static sequence of keys next to its measure store.
        /// </summary>
        private static readonly IEnumerable<string> angleMeasureKeys;

        public static IEnumerable<IAngleMeasure> SupportedAngleMeasures
        {
            get
            {
                return default(IEnumerable<IAngleMeasure>);
            }
        }

        public static IEnumerable<string> SupportedAngleMeasureKeys
        {
            get
            {
                return default(IEnumerable<string>);
            }
        }

        #region angle text

        /// <summary>
        /// Two private overloads read from a string-to-string table, either by key or by measure.
        /// This class holds two such tables, angleTextFormats and angleMeasureFormatStrings. Both
        /// arguments must be non-null in each overload.
        /// </summary>
        private static string getAngleValue(
            string measureKey,
            IDictionary<string, string> measureDictionary)
        {
            Contract.Requires<ArgumentNullException>(measureKey != null);
            Contract.Requires<ArgumentNullException>(measureDictionary != null);

            return default(string);
        }

        private static string getAngleValue(
            IAngleMeasure measure,
            IDictionary<string, string> measureDictionary)
        {
            Contract.Requires<ArgumentNullException>(measure != null);
            Contract.Requires<ArgumentNullException>(measureDictionary != null);

            return default(string);
        }

        /// <summary>
        /// Text templates for angles, keyed by string.
        /// </summary>
        private static readonly IDictionary<string, string> angleTextFormats;

        /// <summary>
        /// Key-based overload; the measure-based overload below has the same non-null rule for its
        /// argument.
        /// </summary>
        public static string GetAngleTextFormat(string measureKey)
        {
            Contract.Requires<ArgumentNullException>(measureKey != null);

            return default(string);
        }

        public static string GetAngleTextFormat(IAngleMeasure measure)
        {
            Contract.Requires<ArgumentNullException>(measure != null);

            return default(string);
        }

        #endregion angle text

        #region angle value

        /// <summary>
        /// Numeric format strings for angle values, keyed by string.
        /// </summary>
        private static readonly IDictionary<string, string> angleMeasureFormatStrings;

        public static string GetAngleMeasureFormatString(string measureKey)
        {
            Contract.Requires<ArgumentNullException>(measureKey != null);

            return default(string);
        }

        public static string GetAngleMeasureFormatString(IAngleMeasure measure)
        {
            Contract.Requires<ArgumentNullException>(measure != null);

            return default(string);
        }

        #endregion angle value

        #endregion angle

        /// <summary>
        /// Each of the three keys must be non-null, checked in the order distance, time, angle. The
        /// first null found is the one reported by ArgumentNullException.
        /// </summary>
        public static ISettingMeasures GetSettingMeasures(
            string distanceMeasureKey,
            string timeMeasureKey,
            string angleMeasureKey)
        {
            Contract.Requires<ArgumentNullException>(distanceMeasureKey != null);
            Contract.Requires<ArgumentNullException>(timeMeasureKey != null);
            Contract.Requires<ArgumentNullException>(angleMeasureKey != null);

            return default(ISettingMeasures);
        }
    }
}
