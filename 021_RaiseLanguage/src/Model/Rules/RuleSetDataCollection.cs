/*
 * XML-serializable keyed collection of RuleSetData with string keys, written under the RuleSets
 * type name.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

using Raise.Language.Rules;
using Raise.ObjectModel;

namespace Raise.Language.Model.Rules
{
	[Serializable]
	[XmlType(TypeName = "RuleSets")]
	public sealed class RuleSetDataCollection : NotNullKeyedCollection<string, RuleSetData>
	{
		protected override string GetKeyForItem(RuleSetData item)
		{
			return null;
		}
	}
}
