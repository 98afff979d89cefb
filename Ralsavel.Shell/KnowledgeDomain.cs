/*
 * A knowledge domain is a Knowledge item that compares equal to any other domain with the same
 * name; construction passes every argument through to the Knowledge base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell
{
  [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Explicit checking omitted by design.")]
  public sealed class KnowledgeDomain : Knowledge, IEquatable<KnowledgeDomain>
  {
    public KnowledgeDomain(string name, string description, ShellEnvironment environment, ShellMetadata metadata = null, bool isMetadataSetupDelayed = false) : base(name, description, environment, metadata, isMetadataSetupDelayed) { }

    #region Methods
    public override bool Equals(object obj)
    {
      // An object that is not a KnowledgeDomain becomes null here and so compares unequal.
      bool result = this.Equals(obj as KnowledgeDomain);
      return result;
    }

    public override int GetHashCode()
    {
      int result = base.GetHashCode();
      return result;
    }

    public bool Equals(KnowledgeDomain other)
    {
      bool result;

      if (other == null)
      {
        result = false;
      }
      else
      {
        // Only names are compared; description, environment and metadata play no part.
        result = this.Name == other.Name;
      }

      return result;
    }
    #endregion Methods
  }
}
