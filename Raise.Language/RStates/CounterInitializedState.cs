namespace Raise.Language.RStates
{
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using Raise;


	/// <summary>
	/// Represents the value of a counter indicating whether
	/// the value of the counter has been initialized.
	/// </summary>
	/// <seealso cref="CounterState"/>
	/// <seealso cref="State.CounterValue"/>
	/// <seealso cref="State.CounterInitialized"/>
	public sealed class CounterInitializedState
		: RState
	{
		#region Private Fields

		/// <summary>
		/// Represents the <see cref="CounterInitializedState.True"/> static value.
		/// </summary>
		private static readonly CounterInitializedState trueState
			= new CounterInitializedState();
		/// <summary>
		/// Represents the <see cref="CounterInitializedState.False"/> static value.
		/// </summary>
		private static readonly CounterInitializedState falseState
			= new CounterInitializedState();

		#endregion // Private Fields

		/// <summary>
		/// Creates a new instance of a <see cref="CounterInitializedState"/>.
		/// </summary>
		private CounterInitializedState()
			: base()
		{
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="CounterInitializedState"/> state
		/// is the <see cref="CounterInitializedState.True"/> state.
		/// </summary>
		public bool IsTrue
		{
			// Identity decides truth: the two singletons have no distinguishing field.
			[Pure]
			[DebuggerStepThrough]
			get { return object.ReferenceEquals( this, trueState ); }
		}

		#region Public Static Members

		/// <summary>
		/// Gets the 'true' <see cref="CounterInitializedState"/> instance.
		/// </summary>
		public static CounterInitializedState True
		{
			// Both singletons are built by the same constructor; only reference identity separates
			// them.
			get
			{
				Contract.Ensures( Contract.Result<CounterInitializedState>() != null );

				var result = CounterInitializedState.trueState;
				return result;
			}
		}
		/// <summary>
		/// Gets the 'false' <see cref="CounterInitializedState"/> instance.
		/// </summary>
		public static CounterInitializedState False
		{
			get
			{
				Contract.Ensures( Contract.Result<CounterInitializedState>() != null );

				var result = CounterInitializedState.falseState;
				return result;
			}
		}
		/// <summary>
		/// Gets the default <see cref="CounterInitializedState"/> instance.
		/// </summary>
		public static CounterInitializedState Default
		{
			get
			{
				Contract.Ensures( Contract.Result<CounterInitializedState>() != null );

				var result = CounterInitializedState.falseState;
				return result;
			}
		}

		#endregion // Public Static Members

		#region Overridden members of RState

		/// <summary>
		/// Default is the false singleton, so only the false state counts as default.
		/// </summary>
		protected override bool isDefault
		{
			[DebuggerStepThrough]
			get { return object.ReferenceEquals( this, CounterInitializedState.Default ); }
		}

		#endregion // Overridden members of RState
	}
}
