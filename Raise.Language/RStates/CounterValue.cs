namespace Raise.Language.RStates
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using Raise;

	using System.Diagnostics.Contracts;
	using Raise.Language.RStates;
	using System.Diagnostics.CodeAnalysis;
	using Raise.Language;

	/// <summary>
	/// Represents the different values of a counter state that has a value.
	/// </summary>
	public sealed class CounterValue
		: RState, IEquatable<CounterValue>
	{
		//
		// Public constants
		//

		/// <summary>
		/// The code value of the counter state if it has no value.
		/// </summary>
		public const int NoneValue = 0;
		/// <summary>
		/// The minimum code value of a counter state that has a value.
		/// </summary>
		public const int MinValue = 1;
		/// <summary>
		/// The maximum code value of a counter state that has a value.
		/// </summary>
		public const int MaxValue = 9;


		//
		// Private fields
		//

		/// <summary>
		/// A static read-only value that represents the value
		/// of a <see cref="CounterValue"/> without value.
		/// </summary>
		private static readonly CounterValue noneState;
		/// <summary>
		/// A static read-only collection with value states.
		/// </summary>
		private static readonly ReadOnlyCollection<CounterValue> valueStates;

		/// <summary>
		/// A code value.
		/// </summary>
		private readonly int value;
		/// <summary>
		/// Indicates whether this <see cref="CounterValue"/> has a value.
		/// </summary>
		private readonly bool hasValue;


		//
		// Private constructors
		//

		/// <summary>
		/// Creates a new counter-value state instance
		/// without value.
		/// </summary>
		private CounterValue()
		{
			// The none state is the only instance built here; its value 0 lies outside the 1..9
			// range that the other constructor requires.
			this.value = CounterValue.NoneValue;
			this.hasValue = false;
		}
		/// <summary>
		/// Creates a new value state instance with a value.
		/// </summary>
		/// <param name="value">
		/// The value of this value-state instance.
		/// </param>
		private CounterValue(int value)
		{
			// Only the static constructor calls this, so every value instance is one of the nine
			// cached ones.
			Contract.Requires(CounterValue.MinValue <= value && value <= CounterValue.MaxValue);

			this.value = value;
			this.hasValue = true;
		}


		//
		// Static constructors
		//

		static CounterValue()
		{
			// 1. Create the state without a value.
			CounterValue.noneState = new CounterValue();

			// 2. Create the states with values.
			var valueStates = new List<CounterValue>( CounterValue.MaxValue );
			// Builds nine instances in ascending order, so the list index of value v is v - 1; Get
			// relies on this ordering.
			for ( int i = 0; i < CounterValue.MaxValue; i++ )
			{
				// Assigns the values 1..9: MinValue + 0 .. MinValue + 8.
				int value = CounterValue.MinValue + i;
				valueStates.Add( new CounterValue( value ) );
			}
			// The cache is filled once and never changed afterwards, so instances can be compared
			// by reference as well as by value.
			CounterValue.valueStates = valueStates.AsReadOnly();
		}


		#region Contracts
		[ContractInvariantMethod]
		private void __ObjectInvariant()
		{
			// A value of 0 marks the none state; any other value must lie in 1..9.
			Contract.Invariant( this.value == CounterValue.NoneValue
				|| ( CounterValue.MinValue <= this.value && this.value <= CounterValue.MaxValue ) );
		}
		#endregion // Contracts


		//
		// Public properties
		//

		/// <summary>
		/// Gets the value represented by this <see cref="CounterValue"/>,
		/// which has a <see cref="HasValue"/> value, if not <see cref="CounterValue.NoneValue"/>.
		/// </summary>
		public int Value
		{
			get
			{
				Contract.Ensures( Contract.Result<int>() == CounterValue.NoneValue
					|| ( CounterValue.MinValue <= Contract.Result<int>() && Contract.Result<int>() <= CounterValue.MaxValue ) );

				var result = this.value;
				return result;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this <see cref="CounterValue"/> has a value.
		/// </summary>
		public bool HasValue
		{
			[DebuggerStepThrough]
			get { return this.hasValue; }
		}


		//
		// Public methods
		//

		[Pure]
		public CounterValue GetNext()
		{
			// Null means there is no next state: the none state has no successor, and 9 does not
			// wrap around to 1.
			return ( this.value == CounterValue.NoneValue
					|| this.value == CounterValue.MaxValue )
				? null
				: CounterValue.Get( this.value + 1 );
		}
		[Pure]
		public CounterValue GetPrevious()
		{
			// Null means there is no previous state: the none state has no predecessor, and 1 does
			// not wrap around to 9.
			return ( this.value == CounterValue.NoneValue
					|| this.value == CounterValue.MinValue )
				? null
				: CounterValue.Get( this.value - 1 );
		}


		#region Overridden members of object
		[DebuggerStepThrough]
		public override bool Equals( object obj )
		{
			return obj is CounterValue ? this.Equals( (CounterValue)obj ) : false;
		}
		[Pure]
		[DebuggerStepThrough]
		public override int GetHashCode()
		{
			// Combines the same two fields that Equals compares, so equal instances always hash
			// alike.
			return this.value.GetHashCode() ^ this.hasValue.GetHashCode();
		}
		#endregion // Overridden members of object

		#region Overridden members of RState

		/// <summary>
		/// Default returns the none instance, so only that instance counts as default.
		/// </summary>
		protected override bool isDefault
		{
			[DebuggerStepThrough]
			get { return object.ReferenceEquals( this, CounterValue.Default ); }
		}
		[Pure]
		[DebuggerStepThrough]
		protected override bool equals( RState other )
		{
			return ( other is CounterValue ) && this.Equals( (CounterValue)other );
		}

		#endregion // Overridden members RState

		#region IEquatable<CounterValue> Members

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="other">
		/// A <see cref="CounterValue"/> to compare with this instance.
		/// </param>
		/// <returns>
		/// A value that indicates whether this instance is equal to another object.
		/// </returns>
		[Pure]
		[DebuggerStepThrough]
		public bool Equals( CounterValue other )
		{
			return other != null && this.value == other.value && this.hasValue == other.hasValue;
		}
		#endregion // IEquatable<CounterValue> Members


		//
		// Public static properties
		//

		public static CounterValue None
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<CounterValue>() != null );

				var result = CounterValue.noneState;
				return result;
			}
		}
		/// <summary>
		/// Default and None return the same instance.
		/// </summary>
		public static CounterValue Default
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<CounterValue>() != null );

				var result = CounterValue.noneState;
				return result;
			}
		}


		//
		// Public static methods
		//

		[Pure]
		[DebuggerStepThrough]
		public static CounterValue Get( int value )
		{
			// Out-of-range input, including 0, throws here; callers must use None for the state
			// without a value.
			if ( !( CounterValue.MinValue <= value && value <= CounterValue.MaxValue ) )
			{
				throw new ArgumentOutOfRangeException( "value" );
			}
			Contract.Ensures( Contract.Result<CounterValue>() != null );

			// Maps the value to its list position, for example value 5 to index 4.
			var index = value - 1;
			var result = CounterValue.valueStates[ index ];
			return result;
		}
	}
}
