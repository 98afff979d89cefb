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
		/// If 'name' is not specified, indicates the prefix of group name of CodeVar's name in Regex, else it is adding to the group name
		/// </summary>
		public const string PrefixNameModifier = "P";

		/// <summary>
		/// Adds regular expression to specified collection.
		/// If CodeVarRegex contains the same name, it will be replaced.
		/// </summary>
		/// <param name="varRegex"></param>
		/// <param name="collection"></param>
		private void addRegexToCollection(ICodeVarRegex varRegex, CodeVarCollection collection)
		{
			collection.CheckExpectedParameter("collection");

			// A regex already stored under the same GroupName is overwritten at its index, which
			// keeps its position. Otherwise the regex is appended.
			CodeVarCollection.IndexedCodeVarRegex regex = collection.GetIndexedRegex(varRegex.GroupName);
			if (regex == null)
				collection.Add(varRegex);
			else
				collection[regex.Index] = varRegex;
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
			sourceString.CheckExpectedParameter("sourceString");

			this.SourceString = sourceString;
			// All three collections start empty, and nothing is searched until one of the Add
			// methods is called.
			this.LeftSideVars = new CodeVarMultipleCollections();
			this.BothSidesVars = new CodeVarMultipleCollections();
			this.AllVars = new CodeVarCollection();
		}

		/// <summary>
		/// Adds CodeVarAssignmentRegex to assignment collections.
		/// If CodeVarRegex contains the same name, it will be replaced.
		/// </summary>
		public void AddVars(ICodeVarAssignmentRegex varRegex, string name = null)
		{
			varRegex.CheckExpectedParameter("varRegex");
			
			// The selector passed here keys each match by the text of its 'left' group.
			this._addVars(varRegex, true, (m) => m.Groups["left"].Value);
		}
		/// <summary>
		/// Adds CodeVarRegex to total collection.
		/// </summary>
		/// <param name="varRegex"></param>
		public void AddAllVars(ICodeVarRegex varRegex)
		{
			varRegex.CheckExpectedParameter("varRegex");

			foreach (Match m in varRegex.GetRegex().Matches(this.SourceString))
			{
				// Only the group named by the regex is read. Matches in which that group took no
				// part are skipped.
				Group varsGroup = m.Groups[varRegex.GroupName];
				if (varsGroup.Success)
				{
					this.AllVars.Add(varsGroup.GetCodeVar());
				}
			}
		}
		/// <summary>
		/// Adds CodeVarRegex to total collection.
		/// </summary>
		/// <param name="varPrefix"></param>
		/// <param name="groupName"></param>
		public void AddAllVars(string varPrefix = "$", string groupName = "var")
		{
			// Both values go into the pattern built by GetIntermediateRegex, so they are checked
			// before it is built.
			varPrefix.CheckFormat(ExpressionFormat.Trimmed);
			groupName.CheckFormat(ExpressionFormat.OrdinaryIdentifier);

			this.AddAllVars(SimpleCodeVarRegex.GetIntermediateRegex(varPrefix, groupName));
		}
		/// <summary>
		/// Adds SimpleCodeVarRegex at both sides to total collection and to one of collections below depending on 'prefixForm' argument:
		/// - If prefixForm is 'false' left side variable will be added to LeftSideVars collection,
		///   in other case, right side variable will be, in other words, General Algebraic Calculus form will be used.
		/// </summary>
		/// <param name="name">Name of a CodeVarKeyCollection.</param>
		/// <param name="prefixForm"></param>
		/// <param name="varPrefix"></param>
		/// <param name="groupName"></param>
		public void AddBothSidesVars(string name, bool prefixForm = false, string varPrefix = "$", string groupName = "var")
		{
			name.CheckWhiteSpacesAndEmptyNull(PrefixNameModifier);
			varPrefix.CheckFormat(ExpressionFormat.Trimmed);
			groupName.CheckFormat(ExpressionFormat.OrdinaryIdentifier);

			this._addVars(SimpleCodeVarAssignmentRegex.GetIntermediateRegex(varPrefix, prefixForm, groupName), prefixForm,
					(m) =>
					{
						// The selector throws FormatException for any match that lacks the group
						// 'name'. Every other match is keyed by the same name.
						if (!m.Groups[name].Success)
							throw new FormatException("SourceString doesn't contain the same CodeVars at both sides");
						return name;
					});
		}
		/// <summary>
		/// Adds both sides assigment regex with specified name.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="varPrefix">Prefix of CodeVar.</param>
		/// <param name="groupName">Expected group in Regex to match.</param>
		public void AddAssignment(string name = "=", string varPrefix = "$", string groupName = "var")
		{
			name.CheckFormat(ExpressionFormat.Trimmed);
			varPrefix.CheckFormat(ExpressionFormat.Trimmed);
			groupName.CheckFormat(ExpressionFormat.OrdinaryIdentifier);

			this.AddVars(new SimpleCodeVarAssignmentRegex(name, varPrefix, false, groupName));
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
			foreach (CodeVarKeyCollection collection in this.LeftSideVars)
				vars.AddRange(collection.MatchedVars);

			foreach (CodeVarKeyCollection collection in this.BothSidesVars)
				vars.AddRange(collection.MatchedVars);

			return vars;
		}
		/// <summary>
		/// Generates collection of used CodeVar-s.
		/// </summary>
		public IEnumerable<CodeVar> GetUsedVars()
		{
			// Vars are compared by name and position, so a name that is assigned in one place
			// stays used in its other places. Vars with Index -1 never match and are never
			// removed. Except also drops duplicate entries from AllVars.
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
			sourceString.CheckExpectedParameter("sourceString");

			CodeVarFinder finder = new CodeVarFinder(sourceString);
			// AllVars is not filled here. Call AddAllVars on the returned finder before GetResults
			// if used vars are wanted.
			finder.AddVars(new SimpleCodeVarAssignmentRegex("=", varPrefix, false));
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
