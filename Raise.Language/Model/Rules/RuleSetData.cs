using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using Raise.Language.Rules;

namespace Raise.Language.Model.Rules {
	/// <summary>
	/// Serializable named set of rules.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "RuleSet")]
	public sealed class RuleSetData {
		/// <summary>
		/// Used by the parameterless constructor so that an object made for XML deserialization
		/// already has a name that passes KnowledgeRules.
		/// </summary>
		public const string DefaultName = "RuleSet1";
		private string name;
		/// <summary>
		/// Can stay null until Rules is first read; the getter creates an empty collection on
		/// demand.
		/// </summary>
		private RuleDataCollection rules;

		private bool evaluatingInvariant;

		[ContractInvariantMethod]
		protected void ObjectInvariant() {
			if ( ! evaluatingInvariant) {
				evaluatingInvariant = true;
				try {
					// Only the name is checked; rules may legitimately be null until the Rules
					// getter fills it in.
					Contract.Invariant(KnowledgeRules.NameIsValid(this.name));
				}
				finally {
					evaluatingInvariant = false;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RuleSetData"/> class.
		/// </summary>
		public RuleSetData() {
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			this.name = DefaultName;
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RuleSetData"/> class.
		/// </summary>
		/// <param name="name">Name of the <see cref="RuleSetData"/>.</param>
		public RuleSetData(string name) {
			if ( ! KnowledgeRules.NameIsValid(name)) throw new ArgumentException("name");
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			this.name = name;
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RuleSetData"/> class.
		/// </summary>
		/// <param name="name">Name of the <see cref="RuleSetData"/>.</param>
		/// <param name="rules">Rules of the set.</param>
		public RuleSetData(string name, IList<RuleData> rules) {
			if ( ! KnowledgeRules.NameIsValid(name)) throw new ArgumentException("name");
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			this.name = name;
			// Wraps the given list in a new collection.
			this.rules = new RuleDataCollection(rules);
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
		}

		/// <exclude/>
		internal RuleSetData(string name, RuleDataCollection rules) {
			// Internal path: the name is checked only by contract, not by a runtime throw, and
			// rules may be passed as null.
			Contract.Requires(KnowledgeRules.NameIsValid(name));
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			this.name = name;
			this.rules = rules;
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		[XmlAttribute(AttributeName = "Name")]
		public string Name {
			get {
				string result = this.name;
				Contract.Ensures(KnowledgeRules.NameIsValid(result));
				return result;
			}
			set {
				// Invalid names throw before assignment, so the stored name stays valid.
				if ( ! KnowledgeRules.NameIsValid(value)) throw new ArgumentException("Invalid Name property value.", "Name");
				this.name = value; ObjectInvariant();
			}
		}

		/// <summary>
		/// Gets or sets the rules of the set.
		/// </summary>
		/// <value>The rules of the set.</value>
		[XmlElement(ElementName = "Rules")]
		public RuleDataCollection Rules {
			get {
				// Created lazily so XmlSerializer and callers always get a non-null collection to
				// add to, even after the parameterless constructor.
				if (this.rules == null) {
					this.rules = new RuleDataCollection();
				}
				RuleDataCollection result = this.rules; Contract.Ensures(result != null); return result;
			}
			set {
				if (value == null) throw new ArgumentNullException("Rules");
				this.rules = value; ObjectInvariant();
			}
		}
	}
}
