/*
 * Serializable collection of RuleSetData keyed by Name, with XML type name RuleSets;
 * RuleSetCollection.GetData fills it and RuleSetCollection.CreateFromData reads it.
 */
using System;
using System.Xml.Serialization;

using Raise.ObjectModel;

namespace Raise.Language.Model.Rules
{
	[Serializable]
	[XmlType(TypeName = "RuleSets")]
	public sealed class RuleSetDataCollection :
	NotNullKeyedCollection<string, RuleSetData>
	{
		#region Constructors

		public RuleSetDataCollection() :
		base()
		{
		}

		#endregion // Constructors


		#region Functions

		protected override string GetKeyForItem(RuleSetData item)
		{
			return item.Name;
		}

		#endregion // Functions
	}
}
