/*
 * Builds a compiler that turns its units into source strings and compiles them. The non-generic
 * variant fixes the unit type to string.
 */
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// LinkDemand requires immediate callers to have full trust, and InheritanceDemand requires
    /// every derived class to have it as well.
    /// </summary>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class SourceCompilerMarshalByRef<TUnit> : AssemblyCompilerMarshalByRef<TUnit>
    {
        public SourceCompilerMarshalByRef()
        {
        }
        /// <summary>
        /// Converts every unit to a string with the inherited ConvertUnits, then passes those
        /// strings as sources to CompileFromSources.
        /// </summary>
        protected override bool compile(AssemblyCompilationType compilationType)
        {
            string[] sources = this.ConvertUnits<string>();
            return this.CompileFromSources(compilationType, sources);
        }
    }
    /// <summary>
    /// Fixes TUnit to string, so the units are already the source text that compile converts.
    /// </summary>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public sealed class SourceCompilerMarshalByRef : SourceCompilerMarshalByRef<string>
    {
        public SourceCompilerMarshalByRef()
        {
        }
    }
}
