/*
 * Serializable list of RuleData objects whose XML type name is set to Rules for XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Raise.ObjectModel;

namespace Raise.Language.Model.Rules
{
	[Serializable]
	[XmlType(TypeName = "Rules")]
	public sealed class RuleDataCollection :
	NotNullCollection<RuleData>
	{
		#region Constructors

		public RuleDataCollection() :
		base()
		{
		}

		public RuleDataCollection(IList<RuleData> items) :
		base(items)
		{
		}

		#endregion // Constructors
	}
}
