/*
 * Parameterless void delegate type for metadata item block actions.
 */
namespace Ralsavel.Shell.Metadata
{
    public delegate void MetadataItemBlockAction();
}
