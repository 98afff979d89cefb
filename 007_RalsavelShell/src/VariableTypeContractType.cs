/*
 * Kinds of type contract: Default, Or and Xor.
 */
namespace Ralsavel.Shell
{
    public enum VariableTypeContractType
    {
        DefaultContract,

        OrContract,
        
        XorContract
    }
}
