/*
 * Extends the compiler contract with a name, an AppDomain that callers can set, and extra assembly
 * references.
 */
using System;

namespace Ralsavel.Core.Compilers
{
    public interface IAssemblyAppDomainCompiler<TUnit> : IAssemblyCompiler<TUnit>
    {
        string Name { get; }
        AppDomain AppDomain { get; }
        void SetAppDomain(AppDomain appDomain);
        void AddReferencedAssemblies(params string[] references);
    }
}
