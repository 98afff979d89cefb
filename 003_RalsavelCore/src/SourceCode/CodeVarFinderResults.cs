using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Represents results of the <see cref="CodeVarFinder"/> search method.
	/// </summary>
	public sealed class CodeVarFinderResults
	{
		/// <summary>
		/// Gets collection of assigned CodeVar-s.
		/// </summary>
		public ReadOnlyCollection<string> AssignedVars { get; private set; }
		/// <summary>
		/// Gets collection of used CodeVar-s.
		/// </summary>
		public ReadOnlyCollection<string> UsedVars { get; private set; }
		/// <summary>
		/// Gets collection of all CodeVar-s.
		/// </summary>
		public ReadOnlyCollection<CodeVar> Vars { get; private set; }
		/// <summary>
		/// gets total number of CodeVar-s.
		/// </summary>
		public int Count
		{
			get
			{
				// Counts positioned vars, not distinct names: one name found at two places counts
				// as 2.
				return this.Vars.Count;
			}
		}
		public CodeVarFinderResults(IEnumerable<CodeVar> assignedVars, IEnumerable<CodeVar> usedVars)
		{
			// Names are de-duplicated, so a var assigned at several places appears once.
			this.AssignedVars = assignedVars.Select((value) => value.Name).Distinct().ToList().AsReadOnly();
			this.UsedVars = usedVars.Select((value) => value.Name).Distinct().ToList().AsReadOnly();
			// Vars keeps positions, so the same name at two places gives two entries. Both input
			// sequences are enumerated twice, so they must be re-enumerable.
			this.Vars = assignedVars.Concat(usedVars).Distinct(new CodeVarComparer()).ToList().AsReadOnly();
		}

		/// <summary>
		/// Gets whether the search results contain specified CodeVar-s in a particular order.
		/// </summary>
		/// <param name="varName"></param>
		/// <param name="containsType"></param>
		/// <returns></returns>
		public bool Contains(string varName, CodeVarFinderContainsType containsType)
		{
			switch (containsType)
			{
				case CodeVarFinderContainsType.AssignedOrUsed: return this.ContainsAssigned(varName) || this.ContainsUsed(varName);
				case CodeVarFinderContainsType.Assigned: return this.ContainsAssigned(varName);
				case CodeVarFinderContainsType.Used: return this.ContainsUsed(varName);
				case CodeVarFinderContainsType.AssignedAndUsed: return this.ContainsAssigned(varName) && this.ContainsUsed(varName);
				case CodeVarFinderContainsType.AssignedOnly: return this.ContainsAssigned(varName) && !this.ContainsUsed(varName);
				case CodeVarFinderContainsType.UsedOnly: return this.ContainsUsed(varName) && !this.ContainsAssigned(varName);
				// Any value outside the enum throws NotSupportedException.
				default: throw new NotSupportedException();
			}
		}
		/// <summary>
		/// Replaces finded CodeVar-s on specified pattern in the source string.
		/// </summary>
		/// <param name="sourceString"></param>
		/// <param name="replacerTemplate"></param>
		public string ReplaceVars(string sourceString, string replacerTemplate = CodeVarReplacer.DefaultReplacerTemplate)
		{
			// The replacer receives the same CodeVar objects held in Vars and changes their
			// Offset. A second call therefore starts from the offsets left by the first.
			return new CodeVarReplacer(sourceString, replacerTemplate, this.Vars).Replace();
		}
	}
}
