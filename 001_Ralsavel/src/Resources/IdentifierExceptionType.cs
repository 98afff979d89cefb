/*
 * Enumerates identifier error categories: ids, masks, paths and masked paths.
 */
namespace Ralsavel.Resources
{
    public enum IdentifierExceptionType
    {
        Unknown,
        InvalidId,
        InvalidMask,
        InvalidPath,
        InvalidMaskedPath
    }
}
