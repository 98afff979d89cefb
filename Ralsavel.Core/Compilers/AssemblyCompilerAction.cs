/*
 * Declares a callback that receives compiler action data and returns an object.
 */
namespace Ralsavel.Core.Compilers
{
    public delegate object AssemblyCompilerAction<TUnit> (AssemblyCompilerActionData<TUnit> data);
}
