/*
 * Holds a validated name and a RuleCollection, and converts both to and from RuleSetData. GetData
 * flattens the rules through RuleCollection.GetData, and CreateFromData rebuilds them with an
 * IWordFabric before passing the finished collection to the private constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Raise.Language.Rules;




namespace Raise.Language.Model.Rules
{
  /// <summary>
  /// Represents a named set of <see cref="Rule"/>s.
  /// </summary>
  public sealed class RuleSet
  {
    private string name;
    private RuleCollection rules;

    public RuleSet(string name)
    {
      Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name), "name");
      this.name = name;
      rules = new RuleCollection();
    }
    /// <summary>
    /// Builds a new RuleCollection from the list; the list has no precondition here, so what
    /// happens on a null list is decided by RuleCollection's constructor.
    /// </summary>
    public RuleSet(string name, IList<Rule> rules)
    {
      Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name), "name");
      Contract.EndContractBlock();
      this.name = name;
      this.rules = new RuleCollection(rules);
    }
    /// <summary>
    /// Stores the given collection as it is, so CreateFromData can hand over its rebuilt rules
    /// without wrapping them in another collection.
    /// </summary>
    private RuleSet(string name, RuleCollection rules)
    {
      Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name), "name");
      Contract.EndContractBlock();
      this.name = name;
      this.rules = rules;
    }

    public string Name
    {
      get
      {
        Contract.Ensures(Raise.Language.Rules.KnowledgeRules.NameIsValid(Contract.Result<string>()));
        return name;
      }
      set
      {
        Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(value), "Name");
        name = value;
      }
    }

    public RuleCollection Rules
    {
      get
      {
        Contract.Ensures(Contract.Result<RuleCollection>() != null);
        
        // Swaps a null field for an empty collection, so the getter meets its non-null Ensures
        // even if a constructor stored null.
        if(rules == null)
        {
          rules = new RuleCollection();
        }
        RuleCollection result = rules;
        return result;
      }
      set
      {
        Contract.Requires<ArgumentNullException>(value != null, "Rules");
        rules = value;
      }
    }


    public RuleSetData GetData()
    {
      Contract.Ensures(Contract.Result<RuleSetData>()!=null);

      // Reads the Rules property rather than the field, so a null collection is written out as an
      // empty one instead of failing.
      RuleSetData result = new RuleSetData(name, this.Rules.GetData());
      return result;
    }

    public static RuleSet CreateFromData(RuleSetData ruleSetData, IWordFabric wordFabric)
    {
      Contract.Requires<ArgumentNullException>(ruleSetData != null, "ruleSetData");
      Contract.Requires<ArgumentNullException>(wordFabric != null, "wordFabric");
      Contract.Ensures(Contract.Result<RuleSet>() != null);

      RuleCollection rules = RuleCollection.CreateFromData(ruleSetData.Rules, wordFabric);

      RuleSet result = new RuleSet(ruleSetData.Name, rules);
      return result;
    }

    [ContractInvariantMethod]
    protected void ObjectInvariant()
    {
      Contract.Invariant((KnowledgeRules.NameIsValid(name)));
    }
  }
}
