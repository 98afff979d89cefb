using System;
using SelreNor.Raise.Presentation.Properties;

namespace SelreNor.Raise.Presentation.Names {
    /// <summary>
    /// Gets names of release types
    /// </summary>
    public static class ReleaseTypeNames {
        /// <summary>
        /// Gets full template in format "string {0}" for version number
        /// </summary>
        /// <param name="releaseType">Release type</param>
        /// <returns>Template string for version number</returns>
        public static string GetVersionTemplate(ReleaseType releaseType) {
            // Templates are looked up on every call, so they follow the current UI culture. The
            // default Final text has no {0}, so formatting it drops the version number.
            switch(releaseType) {
                case ReleaseType.Alpha:
                    return AlphaVersionTemplate;
                case ReleaseType.Beta:
                    return BetaVersionTemplate;
                case ReleaseType.Final:
                    return FinalVersionTemplate;
                default:
                    // Any other value, such as an undefined number cast to ReleaseType, throws.
                    // The message puts the type name before the value.
                    throw new ArgumentException(string.Format(
                        "Unknown value {1}: {0}", releaseType.ToString(), typeof(ReleaseType).FullName));
            }
        }

        /// <summary>
        /// Gets template for alpha version in format "string {0}"
        /// </summary>
        public static string AlphaVersionTemplate {
            get { return Resources.Release_VersionTemplate_Alpha; }
        }

        /// <summary>
        /// Gets template for beta version in format "string {0}"
        /// </summary>
        public static string BetaVersionTemplate {
            get { return Resources.Release_VersionTemplate_Beta; }
        }

        /// <summary>
        /// Gets template for final version in format "string {0}"
        /// </summary>
        public static string FinalVersionTemplate {
            get { return Resources.Release_VersionTemplate_Final; }
        }
    }
}
