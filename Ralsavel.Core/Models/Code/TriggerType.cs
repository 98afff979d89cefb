/*
 * Lists the trigger kinds, with Default as the zero value.
 */
namespace Ralsavel.Core.Models.Code
{
    public enum TriggerType
    {
        Default = 0,
        KnowledgeDomain = 1,
        VariableKnown = 2,
        CustomTrigger = 3,
    }
}
