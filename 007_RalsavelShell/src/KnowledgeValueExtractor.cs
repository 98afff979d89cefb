/*
 * A metadata value extractor for knowledge items that reads each item's own Metadata, so the base
 * extractor can pull values from it.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell
{
  [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Explicit checking omitted by design.")]
  public sealed class KnowledgeValueExtractor<T> : MetadataValueExtractor<T> where T : Knowledge
  {
    #region External methods
    protected override ShellMetadata GetMetadataForItem(T item)
    {
      ShellMetadata result = item.Metadata;
      return result;
    }
    #endregion External methods
  }
}
