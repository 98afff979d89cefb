namespace Ralsavel.Core.Models.Definitions
{
    /// <summary> Представляет определение пространства имён. </summary>
    public sealed class NamespaceDefinition
    {
    }
}
