/*
 * Lists five console interface kinds, with CUI as the zero value.
 */
namespace Ralsavel.Core.Models.Registry
{
    public enum ConsoleInterfaceType
    {
        CUI = 0,
        GUI = 1,
        Web = 2,
        Fake = 3,
        Custom = 4,
    }
}
