/*
 * Static equality and hash helpers for IRobotHardwareOptions. They take no this parameter, so they
 * are not extension methods, and the class shares its name with the one in
 * Raise.Hardware.Extensions.
 */
namespace Raise.Hardware {
    using System;
    using System.Diagnostics.Contracts;
    using Raise.Hardware.Rules;

    public static class IRobotHardwareOptionsExtensions {

        public static bool Equals(IRobotHardwareOptions options, IRobotHardwareOptions other) {
            return false;
        }

        /// <summary>
        /// Null options fail with ArgumentNullException. Equals above declares no such
        /// precondition.
        /// </summary>
        public static int GetHashCode(IRobotHardwareOptions options) {
            Contract.Requires<ArgumentNullException>(options != null, "options != null");
            return 0;
        }
    }

}
