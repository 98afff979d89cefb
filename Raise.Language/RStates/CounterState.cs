/*
 * Two-valued state for a counter, initialized or not, held as two shared instances. The private
 * constructor means no other instances exist, so IsInitialized and isDefault work by reference
 * comparison. Default is the not-initialized instance.
 */
using System.Diagnostics.Contracts;
using Raise.Language.Model;
using Raise.Language.Rules;

namespace Raise.Language.RStates {
	public sealed class CounterState : RState {
		private static readonly CounterState initializedState = new CounterState();
		private static readonly CounterState notInitializedState = new CounterState();

		private CounterState() {}

		public bool IsInitialized {
			get { return ReferenceEquals(this, initializedState); }
		}

		protected override bool isDefault {
			get { return ReferenceEquals(this, Default); }
		}

		public static CounterState Initialized {
			get { CounterState result = initializedState; Contract.Ensures(result != null); return result; }
		}

		public static CounterState NotInitialized {
			get { CounterState result = notInitializedState; Contract.Ensures(result != null); return result; }
		}

		/// <summary>
		/// Returns the same object as NotInitialized, so isDefault is true for that state only.
		/// </summary>
		public static CounterState Default {
			get { CounterState result = notInitializedState; Contract.Ensures(result != null); return result; }
		}
	}
}
