/*
 * Holds the model name constant Code.
 */
namespace Ralsavel.Core.Models
{
    public static class ModelNames
    {
        public const string Code = "Code";
    }
}
