namespace Ralsavel.Core.Models.Definitions
{
    /// <summary> Представляет определение пространства имён. </summary>
    public sealed partial class NamespaceDefinition
    {
    }
}
