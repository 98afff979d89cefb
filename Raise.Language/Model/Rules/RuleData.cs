/*
 * Holds the three word data parts of one rule, an If, a Then and a Chain part, and maps them to
 * XML elements of those names under a Rule element. Every constructor and setter keeps all three
 * parts non-null and rechecks that invariant after each change. The parameterless constructor,
 * which XmlSerializer needs, fills each part with default word data.
 */
using System;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Raise.Language.Model.Rules {
	[Serializable]
	[XmlType(TypeName = "Rule")]
	public sealed class RuleData {
		private WordData ifWordData;
		private WordData thenWordData;
		private WordData chainWordData;

		/// <summary>
		/// Set while the invariant runs or while the object is being built, so a nested invariant
		/// call returns without checking half-set fields.
		/// </summary>
		private bool evaluatingInvariant;

		[ContractInvariantMethod]
		protected void ObjectInvariant() {
			if ( ! evaluatingInvariant) {
				evaluatingInvariant = true;
				try {
					Contract.Invariant(this.ifWordData != null);
					Contract.Invariant(this.thenWordData != null);
					Contract.Invariant(this.chainWordData != null);
				}
				finally {
					evaluatingInvariant = false;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:RuleData"/> class.
		/// </summary>
		public RuleData() {
			// The flag is raised while the three fields are still null and restored before the
			// single invariant check at the end.
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			this.ifWordData = WordData.CreateDefaultIfWordData();
			this.thenWordData = WordData.CreateDefaultThenWordData();
			this.chainWordData = WordData.CreateDefaultChainWordData();
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:RuleData"/> class.
		/// </summary>
		/// <param name="ifWordData">The if word data.</param>
		/// <param name="thenWordData">The then word data.</param>
		/// <param name="chainWordData">The chain word data.</param>
		public RuleData(WordData ifWordData, WordData thenWordData, WordData chainWordData) {
			// Null parts are rejected up front, so no instance is ever built with a missing part.
			if (ifWordData == null) throw new ArgumentNullException("ifWordData");
			if (thenWordData == null) throw new ArgumentNullException("thenWordData");
			if (chainWordData == null) throw new ArgumentNullException("chainWordData");
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			this.ifWordData = ifWordData;
			this.thenWordData = thenWordData;
			this.chainWordData = chainWordData;
			evaluatingInvariant = wasEvaluatingInvariant;
			ObjectInvariant();
		}

		[XmlElement(ElementName = "If")]
		public WordData IfWordData {
			get { WordData result = this.ifWordData; Contract.Ensures(result != null); return result; }
			// Null is rejected before the assignment, so a failed set leaves the old word data in
			// place.
			set {
				if (value == null) throw new ArgumentNullException("IfWordData");
				this.ifWordData = value; ObjectInvariant();
			}
		}

		[XmlElement(ElementName = "Then")]
		public WordData ThenWordData {
			get { WordData result = this.thenWordData; Contract.Ensures(result != null); return result; }
			set {
				if (value == null) throw new ArgumentNullException("ThenWordData");
				this.thenWordData = value; ObjectInvariant();
			}
		}

		[XmlElement(ElementName = "Chain")]
		public WordData ChainWordData {
			get { WordData result = this.chainWordData; Contract.Ensures(result != null); return result; }
			set {
				if (value == null) throw new ArgumentNullException("ChainWordData");
				this.chainWordData = value; ObjectInvariant();
			}
		}
	}
}
