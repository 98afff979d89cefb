/*
 * A reference to a knowledge domain by name, optionally bound to a link collection that resolves
 * the name through its environment. The implicit conversions build unbound links from a name or
 * from a domain, and the explicit conversion resolves a link back to its domain through its
 * collection. Equality compares names when a link is unbound or both links share a collection, and
 * otherwise compares the resolved domain instances.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Resources.Properties;
using MetadataShell = Ralsavel.Shell.Shared.ShellKeys.Metadata.Namespaces.Metadata;

namespace Ralsavel.Shell
{
  public sealed class KnowledgeDomainLink : IEquatable<KnowledgeDomainLink>, IEquatable<string>
  {
    #region Properties
    public string Link { get; private set; }

    public KnowledgeDomainLinkCollection LinkCollection { get; private set; }
    #endregion Properties

    #region Operators
    public static implicit operator KnowledgeDomainLink(string link)
    {
      KnowledgeDomainLink result = new KnowledgeDomainLink(link);
      return result;
    }

    public static implicit operator KnowledgeDomainLink(KnowledgeDomain item)
    {
      KnowledgeDomainLink result = new KnowledgeDomainLink(item.Name);
      return result;
    }

    public static explicit operator KnowledgeDomain(KnowledgeDomainLink item)
    {
      // This needs a bound link, because the lookup is made by the link's collection, which asks
      // its environment.
      KnowledgeDomain result = item.LinkCollection.GetKnowledgeDomain(item.Link);
      return result;
    }
    #endregion Operators

    #region Constructors
    public KnowledgeDomainLink(string link, KnowledgeDomainLinkCollection linkCollection = null)
    {
      Contract.Requires<ArgumentNullException>(link != null, "link");
      Contract.Requires<ArgumentOutOfRangeException>(link.Length > 0, "link");

      this.Link = link;
      this.LinkCollection = linkCollection;
    }

    public KnowledgeDomainLink(KnowledgeDomainLink item)
    {
      Contract.Requires<ArgumentNullException>(item != null, "item");

      // Only the name is copied, so the new link is unbound even when item was bound.
      this.Link = item.Link;
    }

    public KnowledgeDomainLink(KnowledgeDomainLink item, KnowledgeDomainLinkCollection linkCollection)
    {
      Contract.Requires<ArgumentNullException>(item != null, "item");

      this.Link = item.Link;
      this.LinkCollection = linkCollection;
    }
    #endregion Constructors

    #region Methods
    public override bool Equals(object obj)
    {
      bool result = this.Equals(obj as KnowledgeDomainLink);
      return result;
    }

    public override int GetHashCode()
    {
      int result = this.Link.GetHashCode();
      return result;
    }

    public override string ToString()
    {
      string result = this.Link;
      return result;
    }

    public bool Equals(KnowledgeDomainLink other)
    {
      bool result;

      if (other == null)
      {
        result = false;
      }
      else
      {
        if (this.LinkCollection == null || this.LinkCollection == other.LinkCollection)
        {
          result = this.Link == other.Link;
        }
        else
        {
          // Links bound to different collections compare the domains they resolve to by reference,
          // and an unbound other is resolved through this link's collection. Two names that
          // resolve to no domain both give null and so count as equal.
          result = object.ReferenceEquals(this.LinkCollection.GetKnowledgeDomain(this.Link), (other.LinkCollection ?? this.LinkCollection).GetKnowledgeDomain(other.Link));
        }
      }

      return result;
    }

    public bool Equals(string other)
    {
      bool result;

      if (other == null)
      {
        result = false;
      }
      else
      {
        // An unbound link compares the string with its own name; a bound link resolves both names
        // through its collection and compares the resulting domains by reference.
        if (this.LinkCollection == null)
        {
          result = this.Link == other;
        }
        else
        {
          result = object.ReferenceEquals(this.LinkCollection.GetKnowledgeDomain(this.Link), this.LinkCollection.GetKnowledgeDomain(other));
        }
      }

      return result;
    }
    #endregion Methods
  }
}
