using System.Diagnostics.Contracts;
using Raise.Properties;

namespace Raise.Measures
{
	/// <summary>
	///   Represents the inch distance measure, i.e. the ratio 39.(37007874015748) or equivalently 2.54 cm.
	/// </summary>
	internal sealed class InchDistanceMeasure : DistanceRelativeToMetreMeasure<InchDistanceMeasure>
	{
		#region Constants

		/// <summary>
		///   The centimetre number in an inch.
		/// </summary>
		private const double centimetreInInch = 2.54;

		/// <summary>
		///   The factor used to convert a metre into an inch: 
		///   <c>100 cm / 2.54 cm = 39.37007874015748</c>
		/// </summary>
		private const double factor = 39.37007874015748;

		#endregion
		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="InchDistanceMeasure"/> class.
		/// </summary>
		private InchDistanceMeasure()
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
				// Passing the factor to the base constructor is the only thing that separates this
				// unit from the other distance units.
				var result = Resources.Distance_Name_Inch;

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
				var result = Resources.Distance_ShortName_Inch;

				Contract.Ensures(result != null);

				return result;
			}
		}

		#endregion
	}
}
