using System.Diagnostics.Contracts;

using Ralsavel.ObjectModel;
using Raise.Properties;

namespace Raise.Measures
{
	/// <summary>
	///   Represents the second time measure, i.e. the SI one.
	/// </summary>
	internal sealed class SecondTimeMeasure : Singleton<SecondTimeMeasure>, ITimeMeasure
	{
		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="SecondTimeMeasure"/> class.
		/// </summary>
		private SecondTimeMeasure()
			: base()
		{
		  // Nothing to do.
		}

		#endregion
		#region Properties

		/// <summary>
		///   Gets the name of this unit.
		/// </summary>
		/// <value>The name of this unit.</value>
		public string Name
		{
			// The second is the invariant time measure, so its conversions are the identity.
			get
			{
				var result = Resources.Time_Name_Second;

				Contract.Ensures(result != null);

				return result;
			}
		}
		/// <summary>
		///   Gets the short name (e.g. symbol) of this unit.
		/// </summary>
		/// <value>The short name (e.g. symbol) of this unit.</value>
		public string ShortName
		{
			get
			{
				var result = Resources.Time_ShortName_Second;

				Contract.Ensures(result != null);

				return result;
			}
		}

		#endregion
		#region Methods

		/// <summary>
		///   Verifies whether the specified value is valid, i.e. if can be used as value for this measure.
		/// </summary>
		/// <param name="measureValue">The measure value to verify.</param>
		/// <returns>
		///   <see langword="true"/> if the value is valid;
		///   otherwise <see langword="false"/>.
		/// </returns>
		public bool ValueIsValid(double measureValue)
		{
			return Time.ValueIsValid(measureValue);
		}
		/// <summary>
		///   Converts the specified value in this measure into an equivalent value in the invariant measure.
		/// </summary>
		/// <param name="measureValue">The value in this measure.</param>
		/// <returns>The value converted into the invariant measure.</returns>
		public double ToInvariant(double measureValue)
		{
			// No validation happens here; the value is passed through as given.
			return measureValue;
		}
		/// <summary>
		///   Converts the specified value in the invariant measure into an equivalent value in this measure.
		/// </summary>
		/// <param name="invariantValue">The invariant value.</param>
		/// <returns>The value converted into this measure.</returns>
		public double ToMeasure(double invariantValue)
		{
			// Invalid invariant values come back as 0 rather than throwing, which makes this
			// direction lossy for bad input.
			var result = Time.ValueIsValid(invariantValue) ? invariantValue : 0d;

			return result;
		}

		#endregion
	}
}
