/*
 * XML-serializable counterpart of Rule, holding WordData for the if, then and chain words; it
 * serializes as a Rule element whose words are If, Then and Chain child elements.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

namespace Raise.Language.Model.Rules
{
	[Serializable]
	[XmlType(TypeName = "Rule")]
	public sealed class RuleData
	{
		private WordData ifWordData;
		private WordData thenWordData;
		private WordData chainWordData;

		/// <summary>
		/// Parameterless constructor, which XmlSerializer needs to create the object before it sets
		/// properties.
		/// </summary>
		public RuleData()
		{
		}

		public RuleData(WordData ifWordData, WordData thenWordData, WordData chainWordData)
		{
			// Each word must be non-null, matching the invariants below; a null one throws
			// ArgumentNullException.
			Contract.Requires<ArgumentNullException>(ifWordData != null);
			Contract.Requires<ArgumentNullException>(thenWordData != null);
			Contract.Requires<ArgumentNullException>(chainWordData != null);
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.ifWordData != null);
			Contract.Invariant(this.thenWordData != null);
			Contract.Invariant(this.chainWordData != null);
		}

		[XmlElement(ElementName = "If")]
		public WordData IfWordData
		{
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
			}
		}

		[XmlElement(ElementName = "Then")]
		public WordData ThenWordData
		{
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
			}
		}

		[XmlElement(ElementName = "Chain")]
		public WordData ChainWordData
		{
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
			}
		}
	}
}
