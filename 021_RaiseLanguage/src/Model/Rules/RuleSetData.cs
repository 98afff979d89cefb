/*
 * XML-serializable counterpart of RuleSet: a Name attribute and a Rules element of RuleData items
 * under the RuleSet element name; constructors, the setter and the invariant all check names with
 * KnowledgeRules.NameIsValid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

using Raise.Language.Rules;

namespace Raise.Language.Model.Rules
{
	[Serializable]
	[XmlType(TypeName = "RuleSet")]
	public sealed class RuleSetData
	{
		/// <summary>
		/// Equals the RuleSet{0} template of RuleSetCollection formatted with index 1.
		/// </summary>
		public const string DefaultName = "RuleSet1";

		private string name;
		private RuleDataCollection rules;

		/// <summary>
		/// Parameterless constructor for XmlSerializer.
		/// </summary>
		public RuleSetData()
		{
		}

		public RuleSetData(string name)
		{
			Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name));
		}

		public RuleSetData(string name, IList<RuleData> rules)
		{
			Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name));
		}

		internal RuleSetData(string name, RuleDataCollection rules)
		{
			// Unlike the public overloads, this internal one uses plain Requires, so a bad name
			// raises a contract failure, not ArgumentException.
			Contract.Requires(KnowledgeRules.NameIsValid(name));
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(KnowledgeRules.NameIsValid(this.name));
		}

		[XmlAttribute(AttributeName = "Name")]
		public string Name
		{
			set
			{
				Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(value));
			}
		}

		[XmlElement(ElementName = "Rules")]
		public RuleDataCollection Rules
		{
			set
			{
				Contract.Requires<ArgumentNullException>(value != null);
			}
		}
	}
}
