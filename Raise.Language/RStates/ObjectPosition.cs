/*
 * Provides a closed set of nine shared positions, built once in the static constructor: none, plus
 * eight directions around the executor. Each position is described by four flags: forward,
 * backward, left and right. A diagonal sets two flags, a straight or side direction sets one, and
 * none sets no flag. The constructor is private, so no other instances can exist and positions can
 * be compared by reference; IsNone and isDefault both test identity with the stored none instance.
 * Each static property returns its stored instance, and Default returns the same instance as None.
 */
using System.Diagnostics.Contracts;

namespace Raise.Language.RStates
{
	/// <summary>
	/// Represents the position of a nearby object: none, or one of eight directions around the
	/// executor's position.
	/// </summary>
	public sealed class ObjectPosition : RState
	{
		#region Fields

		/// <summary>
		/// These fields are filled in the static constructor, which runs before any static property
		/// can be read.
		/// </summary>
		private static readonly ObjectPosition noneState;
		private static readonly ObjectPosition forwardState;
		private static readonly ObjectPosition forwardLeftState;
		private static readonly ObjectPosition forwardRightState;
		private static readonly ObjectPosition leftState;
		private static readonly ObjectPosition rightState;
		private static readonly ObjectPosition backwardLeftState;
		private static readonly ObjectPosition backwardRightState;
		private static readonly ObjectPosition backwardState;

		private readonly bool isForward;
		private readonly bool isBackward;
		private readonly bool isLeft;
		private readonly bool isRight;

		#endregion // Fields


		#region Constructors

		/// <summary>
		/// This constructor is called only from the static constructor, so forward and backward, or
		/// left and right, are never set together.
		/// </summary>
		private ObjectPosition(bool isForward, bool isBackward, bool isLeft, bool isRight)
		{
			this.isForward = isForward;
			this.isBackward = isBackward;
			this.isLeft = isLeft;
			this.isRight = isRight;
		}

		static ObjectPosition()
		{
			noneState = new ObjectPosition(false, false, false, false);
			forwardState = new ObjectPosition(true, false, false, false);
			// For example, ForwardLeft sets forward and left, so IsForward and IsLeft are true
			// while IsBackward and IsRight are false.
			forwardLeftState = new ObjectPosition(true, false, true, false);
			forwardRightState = new ObjectPosition(true, false, false, true);
			leftState = new ObjectPosition(false, false, true, false);
			rightState = new ObjectPosition(false, false, false, true);
			backwardLeftState = new ObjectPosition(false, true, true, false);
			backwardRightState = new ObjectPosition(false, true, false, true);
			backwardState = new ObjectPosition(false, true, false, false);
		}

		#endregion // Constructors


		#region Properties

		public bool IsNone
		{
			// The none instance is the only one with all four flags false, so this identity test
			// matches checking every flag.
			get { return ReferenceEquals(this, noneState); }
		}

		public bool IsForward
		{
			get { return this.isForward; }
		}

		public bool IsBackward
		{
			get { return this.isBackward; }
		}

		public bool IsLeft
		{
			get { return this.isLeft; }
		}

		public bool IsRight
		{
			get { return this.isRight; }
		}

		protected override bool isDefault
		{
			// Default is the none instance, so this is true exactly when IsNone is true.
			get { return ReferenceEquals(this, Default); }
		}

		#endregion // Properties


		#region Static Properties

		public static ObjectPosition None
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return noneState; }
		}

		public static ObjectPosition Forward
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return forwardState; }
		}

		public static ObjectPosition ForwardLeft
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return forwardLeftState; }
		}

		public static ObjectPosition ForwardRight
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return forwardRightState; }
		}

		public static ObjectPosition Left
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return leftState; }
		}

		public static ObjectPosition Right
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return rightState; }
		}

		public static ObjectPosition BackwardLeft
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return backwardLeftState; }
		}

		public static ObjectPosition BackwardRight
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return backwardRightState; }
		}

		public static ObjectPosition Backward
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return backwardState; }
		}

		/// <summary>
		/// Defaults to <see cref="ObjectPosition.None"/>: no object seen.
		/// </summary>
		public static ObjectPosition Default
		{
			get { Contract.Ensures(Contract.Result<ObjectPosition>() != null); return noneState; }
		}

		#endregion // Static Properties
	}
}
