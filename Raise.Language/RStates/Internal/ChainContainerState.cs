namespace Raise.Language.RStates.Internal
{
	using System;
	using System.Diagnostics;
	using System.Diagnostics.Contracts;
	using Raise;
	using Raise.Language.Rules;

	/// <summary>
	/// Represents a chain-container value state.
	/// </summary>
	public abstract class ChainContainerState
		: RState, IEquatable<ChainContainerState>
	{
		#region Contracts
		/// <summary>
		/// Virtual so that derived chain states keep the name rule alongside their own invariants.
		/// </summary>
		[ContractInvariantMethod]
		protected virtual void __ObjectInvariant()
		{
			Contract.Invariant( ChainRules.NameIsValid( this.name ) );
		}

		[ContractInvariantMethod]
		protected virtual void InvariantMethod()
		{
			this.__ObjectInvariant();
		}

		[ContractInvariantMethod]
		protected virtual void ObjectInvariant()
		{
			this.__ObjectInvariant();
		}

		/// <summary>
		/// Re-entry guard of the subclasses' invariant methods.
		/// </summary>
		protected bool evaluatingInvariant;
		#endregion // Contracts

		/// <summary>
		/// The name of the chain-value state.
		/// </summary>
		private readonly string name;

		protected ChainContainerState( string name )
		{
			Contract.Requires( ChainRules.NameIsValid( name ) );

			this.name = name;
		}

		#region Overridden members of object

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="obj">
		/// Another object to compare to.
		/// </param>
		/// <returns>
		/// A value that indicates whether this instance is equal to another object.
		/// </returns>
		[DebuggerStepThrough]
		public override bool Equals( object obj )
		{
			// Delegates to the typed Equals, which also requires the same concrete type.
			return obj is ChainContainerState && this.Equals( (ChainContainerState)obj );
		}
		/// <returns>
		/// The hash code for this instance.
		/// </returns>
		[Pure]
		[DebuggerStepThrough]
		public override int GetHashCode()
		{
			// Hashes on the name only; instances of different subclasses with the same name
			// collide but still compare unequal.
			return this.name.GetHashCode();
		}

		#endregion // Overridden members of object

		#region Overridden members RState

		[Pure]
		[DebuggerStepThrough]
		protected override bool equals( RState other )
		{
			return other is ChainContainerState && this.Equals( (ChainContainerState)other );
		}

		#endregion // Overridden members RState

		/// <summary>
		/// Gets the name of the chain represented by this state.
		/// </summary>
		public string Name
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( ChainRules.NameIsValid( Contract.Result<string>() ) );

				var result = this.name;
				return result;
			}
		}

		#region IEquatable<ChainContainerState> Members

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="other">
		/// A <see cref="ChainContainerState"/> to compare with this instance.
		/// </param>
		/// <returns>
		/// A value that indicates whether this instance is equal to another object.
		/// </returns>
		[Pure]
		[DebuggerStepThrough]
		public bool Equals( ChainContainerState other )
		{
			// Compares the concrete type so that states of different subclasses with the same name
			// are not equal.
			return other != null && this.name == other.name
				&& this.GetType() == other.GetType();
		}
		#endregion // IEquatable<ChainContainerState> Members
	}
}
