using Raise.Language.RStates.Internal;
using Raise.Language.Rules;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;


namespace Raise.Language.RStates
{
  /// <summary>
  /// Represents a state of an <see cref="CurrentChain"/>
  /// </summary>
  public sealed class PreviousChain
    : ChainContainerState
  {
    /// <summary>
    /// Holds one instance per allowed chain name, so instances can be compared by reference and
    /// looked up by name.
    /// </summary>
    private static readonly ChainContainerStateCollection<PreviousChain> chainStates;
    /// <summary>
    /// None is kept apart from the collection, so Get and enumeration never return it.
    /// </summary>
    private static readonly PreviousChain noneState;


    private PreviousChain(string name)
      : base(name)
    {
      Contract.Requires<ArgumentNullException>(name != null, "name");
      Contract.Requires<ArgumentNullException>(ChainRules.NameIsValid(name), "name");
    }

    static PreviousChain()
    {
      chainStates = new ChainContainerStateCollection<PreviousChain>();
      // None is built before the named states but never added to chainStates.
      noneState = new PreviousChain(SharedChainData.NoneChainName);

      // The set of states is fixed once here; no other code in this class adds to chainStates.
      foreach(string chainName in SharedChainData.AllowedChainNames)
      {
        var chainState = new PreviousChain(chainName);
        chainStates.Add(chainState);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is the None instance.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is none; otherwise, <c>false</c>.
    /// </value>
    public bool IsNone
    {
      get
      {
        // Reference comparison is enough because None is one shared instance made only by the
        // static constructor.
        return object.ReferenceEquals(this, noneState);
      }
    }


    /// <summary>
    /// Performs an explicit conversion from <see cref="CurrentChain"/> to <see cref="PreviousChain"/>
    /// </summary>
    /// <param name="currentChain">The current chain.</param>
    /// <returns>
    /// The result of the conversion.
    /// </returns>
    public static explicit operator PreviousChain(CurrentChain currentChain)
    {
      Contract.Requires(currentChain != null);
      Contract.Ensures(Contract.Result<PreviousChain>() != null);

      PreviousChain result = PreviousChain.FromCurrentChain(currentChain);
      return result;
    }
    
    public static explicit operator CurrentChain(PreviousChain previousChain)
    {
      // A plain check instead of Contract.Requires, so the null argument is rejected with
      // ArgumentNullException.
      if (previousChain == null)
      {
        throw new ArgumentNullException("previousChain");
      }
      Contract.Ensures(Contract.Result<CurrentChain>() != null);

      CurrentChain result = previousChain.ToCurrentChain();
      return result;
    }

    
    
    /// <summary>
    /// Converts this instance to an appropriate <see cref="CurrentChain"/> instance.
    /// </summary>
    /// <returns>
    /// The <see cref="CurrentChain"/> with the same name as this instance.
    /// </returns>
    [Pure]
    public CurrentChain ToCurrentChain()
    {
      // None has no matching current chain, so converting it throws instead of looking up the name
      // "None".
      if (this.IsNone)
      {
        throw new InvalidOperationException();
      }
      Contract.Ensures(Contract.Result<CurrentChain>() != null);

      CurrentChain result = CurrentChain.Get(this.Name);
      return result;
    }

    

    /// <summary>
    /// True only for the None instance, because Default returns the same object as None.
    /// </summary>
    protected override bool isDefault
    {
      get
      {
        return object.ReferenceEquals(this, PreviousChain.Default);
      }
    }

    /// <summary>
    /// Gets the None instance of the <see cref="PreviousChain"/> class.
    /// </summary>
    public static PreviousChain None
    {
      get
      {
        Contract.Ensures(Contract.Result<PreviousChain>() != null);
        return noneState;
      }
    }

    /// <summary>
    /// Gets the default instance of a <see cref="PreviousChain"/>
    /// </summary>
    /// <remarks>
    /// Defaults to <see cref="PreviousChain.None"/>.
    /// </remarks>
    public static PreviousChain Default
    {
      get
      {
        Contract.Ensures(Contract.Result<PreviousChain>() != null);
        return noneState;
      }
    }

    /// <summary>
    /// Retrieves a <see cref="PreviousChain"/> instance by its name.
    /// </summary>
    [Pure]
    public static PreviousChain Get(string name)
    {
      // A valid name that is not among the allowed chain names still reaches the indexer, so what
      // happens then depends on the collection.
      Contract.Requires<ArgumentException>(ChainRules.NameIsValid(name), "name");
      Contract.Ensures(Contract.Result<PreviousChain>() != null);

      PreviousChain result = chainStates[name];
      return result;
    }

    /// <summary>
    /// Static enumeration over the named states only; None is never yielded.
    /// </summary>
    [Pure]
    public static IEnumerator<PreviousChain> GetEnumerator()
    {
      Contract.Ensures(Contract.Result<IEnumerator<PreviousChain>>() != null);
      IEnumerator<PreviousChain> result = chainStates.GetEnumerator();
      return result;
    }

    [Pure]
    public static IEnumerable<PreviousChain> GetEnumerable()
    {
      Contract.Ensures(Contract.Result<IEnumerable<PreviousChain>>() != null);
      IEnumerable<PreviousChain> result = chainStates.GetEnumerable();
      return result;
    }

    /// <summary>
    /// Retrieves a <see cref="PreviousChain"/> instance by a <see cref="CurrentChain"/> instance.
    /// </summary>
    [Pure]
    public static PreviousChain FromCurrentChain(CurrentChain currentChain)
    {
      // Maps by name, so it relies on every current chain name also being an allowed previous
      // chain name.
      Contract.Requires<ArgumentNullException>(currentChain != null, "currentChain");
      Contract.Ensures(Contract.Result<PreviousChain>() != null);

      // Goes through Get, so the name must also pass ChainRules.NameIsValid.
      PreviousChain result = PreviousChain.Get(currentChain.Name);
      return result;
    }
    
    

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
      base.ObjectInvariant();
    }
  }
}
