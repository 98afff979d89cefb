/*
 * A glyph holding one counter number, limited to CounterValue's range of 1 to 9. The constructor
 * gives the Glyph base the fixed type name "Value" and the number's decimal text. It also keeps
 * the integer itself, so Value returns it without parsing that text back.
 */
namespace Raise.Language.Model
{
	using System.Diagnostics;
	using System.Diagnostics.Contracts;
	using Raise;
	using Raise.Language.RStates;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using Raise.Language.Model;
	using Raise.Language;
	using Raise.Language.RStates;

	/// <summary>
	/// Represents a number glyph.
	/// </summary>
	public sealed class NumberGlyph
		: Glyph
	{
		public const string Name = "Value";

		/// <summary>
		/// Bound to CounterValue's constants, so changing those changes the range accepted here.
		/// </summary>
		public const int MinValue = CounterValue.MinValue;
		public const int MaxValue = CounterValue.MaxValue;


		#region Contracts
		[ContractInvariantMethod]
		protected override void __ObjectInvariant()
		{
			Contract.Invariant( NumberGlyph.MinValue <= this.number );
			Contract.Invariant( this.number <= NumberGlyph.MaxValue );
		}
		#endregion // Contracts


		#region Private Methods
		/// <summary>
		/// Static because it runs inside the base-constructor call, before this instance's fields
		/// are set. For example, 7 becomes "7".
		/// </summary>
		private static string getNumberString( int number )
		{
			Contract.Requires( NumberGlyph.MinValue <= number );
			Contract.Requires( number <= NumberGlyph.MaxValue );
			Contract.Ensures( Contract.Result<string>() != null );

			var result = number.ToString();
			return result;
		}
		#endregion // Private Methods

		#region Private Fields
		private readonly int number;
		#endregion // Private Fields

		#region Constructors
		internal NumberGlyph( int number )
			: base( NumberGlyph.Name, getNumberString( number ) )
		{
			// Numbers outside MinValue..MaxValue, such as 0 or 10, fail this precondition with
			// ArgumentOutOfRangeException.
			Contract.Requires<System.ArgumentOutOfRangeException>( NumberGlyph.MinValue <= number && number <= NumberGlyph.MaxValue );

			this.number = number;
		}
		#endregion // Constructors

		#region Public Properties
		/// <summary>
		/// Gets the number represented by this <see cref="NumberGlyph"/>.
		/// </summary>
		public int Value
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( NumberGlyph.MinValue <= Contract.Result<int>() );
				Contract.Ensures( Contract.Result<int>() <= NumberGlyph.MaxValue );

				var result = this.number;
				return result;
			}
		}
		#endregion // Public Properties
	}
}
