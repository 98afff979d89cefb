/*
 * A knowledge type that additionally holds links to the knowledge domains it comprises.
 */
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Shell
{
  public abstract class KnowledgeComprisingDomains : Knowledge
  {
    #region Properties
    public KnowledgeDomainLinkCollection KnowledgeDomainLinks { get; private set; }
    #endregion Properties
  }
}
