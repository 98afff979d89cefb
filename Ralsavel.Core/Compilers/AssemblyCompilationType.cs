/*
 * Lists the assembly compilation modes, with Default as the zero value.
 */
namespace Ralsavel.Core.Compilers
{
    public enum AssemblyCompilationType
    {
        Default = 0,
        Executable = 1,
        ClassLibrary = 2,
    }
}
