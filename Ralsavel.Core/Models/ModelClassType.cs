/*
 * Lists the two model class kinds, with Normal as the zero value.
 */
namespace Ralsavel.Core.Models
{
    public enum ModelClassType
    {
        Normal = 0,
        PropertyProvider = 1,
    }
}
