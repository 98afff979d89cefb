using System.Diagnostics.Contracts;

using Raise.Properties;

namespace Raise.Measures
{
	/// <summary>
	///   Represents the decimetre distance measure, i.e. the ratio 10 (dm/m).
	/// </summary>
	internal sealed class DecimetreDistanceMeasure : DistanceRelativeToMetreMeasure<DecimetreDistanceMeasure>
	{
		#region Constants

		/// <summary>
		///   The factor used to convert a metre into a decimetre: 
		///   (10 dm in 1 m) = 10
		/// </summary>
		private const double factor = 10d;

		#endregion
		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="DecimetreDistanceMeasure"/> class.
		/// </summary>
		private DecimetreDistanceMeasure()
			: base(factor)
		{
		  // Nothing to do.
		}

		#endregion
		#region Properties

		/// <summary>
		///   Gets the name of this unit.
		/// </summary>
		/// <value>The name of this unit.</value>
		public override string Name
		{
			get
			{
				// The factor of 10 passed to the base constructor is the only thing that makes
				// this unit decimetres.
				var result = Resources.Distance_Name_Decimetre;

				Contract.Ensures(result != null);

				return result;
			}
		}
		/// <summary>
		///   Gets the short name (e.g. symbol) of this unit.
		/// </summary>
		/// <value>The short name (e.g. symbol) of this unit.</value>
		public override string ShortName
		{
			get
			{
				var result = Resources.Distance_ShortName_Decimetre;

				Contract.Ensures(result != null);

				return result;
			}
		}

		#endregion
	}
}
