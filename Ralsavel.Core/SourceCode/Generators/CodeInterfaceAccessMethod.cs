/*
 * Lists the interface accessor combinations, with GetSet as the zero value.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeInterfaceAccessMethod
    {
        GetSet = 0,
        GetOnly = 1,
        SetOnly = 2,
    }
}
