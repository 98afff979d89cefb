using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Provides collection of regular expressions and methods that find CodeVar-s in a source string.
	/// </summary>
	public sealed partial class CodeVarFinder : ICodeContainer
	{
		/// <summary>
		/// If 'name' is not specified, indicates the prefix of the collection name, to which the operation string is added.
		/// </summary>
		public const string PrefixNameModifier = "P";

		/// <summary>
		/// Finds the CodeVar-s of the regex group in the source string and adds them to the collection.
		/// </summary>
		private void addMatchesToCollection(ICodeVarRegex varRegex, CodeVarCollection collection)
		{
			foreach (Match m in varRegex.GetRegex().Matches(this.SourceString))
			{
				// Only the group named by the regex is read. Matches in which that group took no
				// part are skipped. The index points at the name, just after the prefix.
				Group varsGroup = m.Groups[varRegex.GroupName];
				if (varsGroup.Success)
				{
					collection.Add(varsGroup.Value, varsGroup.Index, varRegex.VarPrefix);
				}
			}
		}
		/// <summary>
		/// Gets the source string.
		/// </summary>
		public string SourceString { get; private set; }
		/// <summary>
		/// Gets collection of CodeVar-s at the left side of assignment, e.g. @a:
		/// 
		/// @a = ...
		/// </summary>
		public CodeVarMultipleCollections LeftSideVars { get; private set; }
		/// <summary>
		/// Gets collection of CodeVar-s at the both sides of assignment, e.g. @a:
		/// 
		/// @a = @a + ...
		/// </summary>
		public CodeVarMultipleCollections BothSidesVars { get; private set; }
		/// <summary>
		/// Gets collection of CodeVar-s of any type.
		/// </summary>
		public CodeVarCollection AllVars { get; private set; }
		/// <summary>
		/// Constructs new instance with empty collections specified.
		/// </summary>
		/// <param name="sourceString">Source string that contains CodeVars.</param>
		/// <exception cref="ArgumentNullException">sourceString is null</exception>
		public CodeVarFinder(string sourceString)
		{
			if (sourceString == null)
				throw new ArgumentNullException("sourceString");

			this.SourceString = sourceString;
			// All three collections start empty, and nothing is searched until one of the Add
			// methods is called.
			this.LeftSideVars = new CodeVarMultipleCollections();
			this.BothSidesVars = new CodeVarMultipleCollections();
			this.AllVars = new CodeVarCollection();
		}

		/// <summary>
		/// Adds the CodeVar-s matched by an assignment regex to LeftSideVars, or to BothSidesVars for
		/// a both-sides regex, as a collection with the given name.
		/// If a collection with the same name exists, it is replaced.
		/// </summary>
		public void AddVars(ICodeVarAssignmentRegex varRegex, string name = null)
		{
			if (varRegex == null)
				throw new ArgumentNullException("varRegex");

			CodeVarMultipleCollections collections = varRegex.BothSides ? this.BothSidesVars : this.LeftSideVars;
			CodeVarCollection collection = new CodeVarCollection(name ?? PrefixNameModifier + varRegex.OperationString);
			this.addMatchesToCollection(varRegex, collection);

			if (collections.Contains(collection.Name))
				collections.Remove(collection.Name);
			collections.Add(collection);
		}
		/// <summary>
		/// Adds CodeVarRegex to total collection.
		/// </summary>
		/// <param name="varRegex"></param>
		public void AddAllVars(ICodeVarRegex varRegex)
		{
			if (varRegex == null)
				throw new ArgumentNullException("varRegex");

			this.addMatchesToCollection(varRegex, this.AllVars);
		}
		/// <summary>
		/// Adds CodeVarRegex to total collection.
		/// </summary>
		/// <param name="varPrefix"></param>
		/// <param name="groupName"></param>
		public void AddAllVars(string varPrefix = "$", string groupName = "var")
		{
			this.AddAllVars(CodeVarAllRegex.Create(varPrefix, groupName));
		}
		/// <summary>
		/// Adds the CodeVar-s of a both-sides operation (e.g. @a += ..., or ++@a with prefixForm) to BothSidesVars.
		/// </summary>
		/// <param name="name">Operation string, which is also the name of the collection.</param>
		/// <param name="prefixForm"></param>
		/// <param name="varPrefix"></param>
		/// <param name="groupName"></param>
		public void AddBothSidesVars(string name, bool prefixForm = false, string varPrefix = "$", string groupName = "var")
		{
			if (string.IsNullOrWhiteSpace(name))
				throw new ArgumentException("The operation string must not be empty.", "name");

			this.AddVars(CodeVarAssignmentRegex.CreateBothSides(Regex.Escape(name), prefixForm, varPrefix, groupName), name);
		}
		/// <summary>
		/// Adds assignment regex with specified operation name.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="varPrefix">Prefix of CodeVar.</param>
		/// <param name="groupName">Expected group in Regex to match.</param>
		public void AddAssignment(string name = "=", string varPrefix = "$", string groupName = "var")
		{
			if (string.IsNullOrWhiteSpace(name))
				throw new ArgumentException("The operation string must not be empty.", "name");

			// A plain "=" must not be taken from "==".
			var regex = name == "=" ? CodeVarAssignmentRegex.Create(varPrefix, groupName)
				: new CodeVarAssignmentRegex(Regex.Escape(name), CodeVarAssignmentFlags.None, varPrefix, groupName);
			this.AddVars(regex, name);
		}

		/// <summary>
		/// Generates collection of assigned CodeVar-s in all parent collections of LeftSideVars and BothSidesVars.
		/// </summary>
		public IEnumerable<CodeVar> GetAsignedVars()
		{
			// A new collection is built on each call, so vars added since the last call are
			// included.
			CodeVarCollection vars = new CodeVarCollection();

			// Left-side matches come before both-sides matches in the result.
			foreach (CodeVarCollection collection in this.LeftSideVars)
				vars.AddRange(collection);

			foreach (CodeVarCollection collection in this.BothSidesVars)
				vars.AddRange(collection);

			return vars;
		}
		/// <summary>
		/// Generates collection of used CodeVar-s.
		/// </summary>
		public IEnumerable<CodeVar> GetUsedVars()
		{
			// Vars are compared by name and position, so a name that is assigned in one place
			// stays used in its other places. Except also drops duplicate entries from AllVars.
			return this.AllVars.Except(this.GetAsignedVars(), new CodeVarComparer());
		}
		/// <summary>
		/// Gets results of the search.
		/// </summary>
		public CodeVarFinderResults GetResults()
		{
			// Both sets are recomputed on every call.
			return new CodeVarFinderResults(this.GetAsignedVars(), this.GetUsedVars());
		}

		/// <summary>
		/// Creates new CodeVarFinder with configuration of C# code CodeVar-s assignment.
		/// </summary>
		/// <param name="sourceString"></param>
		/// <param name="varPrefix"></param>
		public static CodeVarFinder CreateCSharpVarFinder(string sourceString, string varPrefix = "$")
		{
			CodeVarFinder finder = new CodeVarFinder(sourceString);
			// Assigned vars are those left of "=" (not "=="); every var found goes to AllVars, so
			// the ones not assigned at their place are reported as used.
			finder.AddVars(CodeVarAssignmentRegex.Create(varPrefix));
			finder.AddAllVars(varPrefix);
			return finder;
		}
		/// <summary>
		/// Creates new CodeVarFinder with configuration of C# code CodeVar-s assignment and search in it.
		/// </summary>
		/// <param name="sourceString"></param>
		/// <param name="varPrefix"></param>
		public static CodeVarFinderResults FindCSharpVars(string sourceString, string varPrefix = "$")
		{
			return CreateCSharpVarFinder(sourceString, varPrefix).GetResults();
		}
	}
}
