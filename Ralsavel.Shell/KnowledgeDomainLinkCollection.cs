using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;

namespace Ralsavel.Shell
{
  /// <summary>
  /// Links bound to one environment. An inserted link must name an existing domain and is bound
  /// to this collection; the links given to the constructor are stored as given.
  /// </summary>
  [KnowledgeExecutionProhibitedCollection]
  public sealed class KnowledgeDomainLinkCollection : ObjectCollection<KnowledgeDomainLink>
  {
    #region Properties
    public ShellEnvironment Environment { get; private set; }
    #endregion Properties

    public KnowledgeDomainLinkCollection(ShellEnvironment environment, IEnumerable<KnowledgeDomainLink> items = null, bool isReadOnly = false)
      : base(null, isReadOnly)
    {
      if (environment == null)
      {
        throw new ArgumentNullException("environment");
      }

      this.Environment = environment;
      // A knowledge's own links go in as given, unchecked: the rule set declaring the domains is
      // not selected yet. Each is checked when it joins the environment's current domains.
      if (items != null)
      {
        foreach (KnowledgeDomainLink item in items)
          this.Items.Add(item);
      }
    }

    /// <summary>
    /// Removes every link without recording transactions.
    /// </summary>
    public void ClearTransactions()
    {
      this.Environment.ExecuteInMode(this.Clear, ShellExecutionMode.ForbidTransactions);
    }
    
    #region Methods
    public KnowledgeDomain GetKnowledgeDomain(string link)
    {
      return this.Environment.GetKnowledgeDomain(link);
    }

    #region ObjectCollection methods
    protected override void ClearItems()
    {
      base.ClearItems();
    }

    protected override void InsertItem(int index, KnowledgeDomainLink item)
    {
      // A link already bound to another collection is refused so a link never belongs to two.
      this.checkItem(item);

      KnowledgeDomain knowledgeDomain = this.Environment.GetKnowledgeDomain(item.Link);

      // Unknown domain names are rejected on insert.
      if (knowledgeDomain == null)
      {
        throw new ArgumentOutOfRangeException("item");
      }

      base.InsertItem(index, this.getLinkedItem(item));
    }

    protected override void RemoveItem(int index)
    {
      this.checkItem(this[index]);
      base.RemoveItem(index);
    }

    protected override void SetItem(int index, KnowledgeDomainLink item)
    {
      this.checkItem(item);
      // Unlike InsertItem, replacement does not check that the domain exists.
      base.SetItem(index, this.getLinkedItem(item));
    }
    #endregion ObjectCollection methods
    #endregion Methods
    #region Internal methods
    private void checkItem(KnowledgeDomainLink item)
    {
      if (item.LinkCollection == null || ReferenceEquals(this, item.LinkCollection))
      {
        return;
      }

      throw new InvalidOperationException();
    }

    private KnowledgeDomainLink getLinkedItem(KnowledgeDomainLink item)
    {
      // Foreign-free links are copied and bound to this collection; links already bound are stored
      // as is.
      KnowledgeDomainLink result = ReferenceEquals(this, item.LinkCollection) ? item : new KnowledgeDomainLink(item, this);
      return result;
    }
    #endregion Internal methods
  }
}
