using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Provides methods of replacing CodeVar-s in a source String.
	/// </summary>
	public sealed class CodeVarReplacer : ICodeContainer
	{
		/// <summary>
		/// Default replacer template used by the default constructor.
		/// </summary>
		public const string DefaultReplacerTemplate = "{0}";

		private string sourceString;
		private string replacerTemplate;
		private bool usingReplacement;

		/// <summary>
		/// Creates stack of CodeVar-s from list of CodeVar-s that allows to find all substrings of the same length in a source string.
		/// </summary>
		/// <param name="vars"></param>
		private static Stack<CodeVar> createVarIndexList(List<CodeVar> vars)
		{
			// The vars are pushed in ascending Index order, so the stack pops the var with the
			// highest Index first.
			return new Stack<CodeVar>(vars.OrderBy((item) => item.Index));
		}
		/// <summary>
		/// Replaces substring in the specified StringBuilder and sets the index of replacing.
		/// </summary>
		/// <param name="builder"></param>
		/// <param name="item"></param>
		/// <param name="substring"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private static int builderReplaceSubstring(StringBuilder builder, CodeVar item, string substring, out int index)
		{
			index = item.Index + item.Offset;
			// Removes item.Length characters in chunks of at most 3, the length of "{0}". For
			// example, Length 7 removes 3, 3 and 1, the same as a single removal of 7.
			for (int length = item.Length; length > 0; length -= DefaultReplacerTemplate.Length)
				builder.Remove(index, Math.Min(DefaultReplacerTemplate.Length, length));
			builder.Insert(index, substring);
			// The delta is how far later text moved. For example, a 2-character var replaced by 4
			// characters gives +2.
			return substring.Length - item.Length;
		}

		/// <summary>
		/// Gets a collection of CodeVar-s.
		/// </summary>
		public List<CodeVar> Vars { get; private set; }
		/// <summary>
		/// Gets or sets sourceString.
		/// </summary>
		public string SourceString
		{
			get
			{
				return this.sourceString;
			}
			set
			{
				this.sourceString = value;
			}
		}
		/// <summary>
		/// Gets or sets replacer template used for CodeVar-s replacement.
		/// </summary>
		public string ReplacerTemplate
		{
			get
			{
				return this.replacerTemplate;
			}
			set
			{
				this.replacerTemplate = value;
				// Recomputed whenever the template is set. A null template throws
				// NullReferenceException here.
				this.usingReplacement = !this.ReplacerTemplate.Equals(DefaultReplacerTemplate);
			}
		}
		/// <summary>
		/// Gets whether the replacement is used, based on the value false, than no changes will be done in the CodeVar-s replacement process.
		/// </summary>
		public bool UsingReplacement
		{
			get
			{
				return this.usingReplacement;
			}
		}

		/// <summary>
		/// Constructs new CodeVar replacer with parameters specified.
		/// </summary>
		/// <param name="sourceString"></param>
		/// <param name="replacerTemplate"></param>
		/// <exception cref="System.ArgumentNullException">sourceString is null</exception>
		public CodeVarReplacer(string sourceString, string replacerTemplate = DefaultReplacerTemplate, IEnumerable<CodeVar> vars = null)
		{
			sourceString.CheckExpectedParameter("sourceString");

			this.SourceString = sourceString;
			// Set through the property so that UsingReplacement is computed.
			this.ReplacerTemplate = replacerTemplate;
			this.Vars = new List<CodeVar>();

			// A null vars leaves the list empty. The items are stored as given, and Replace
			// changes their Offset.
			if (vars != null)
				foreach (CodeVar item in vars)
					this.Vars.Add(item);
		}

		/// <summary>
		/// Replaces all CodeVar-s of the self list in the specified source string to specified for this replacer.
		/// </summary>
		/// <exception cref="System.ArgumentException">If prefixed source string doesn't have 'this.SourceString' character at the same place as in the source 'this.SourceString'.
		/// The instance 'this.SourceString' will not be modified.</exception>
		public string Replace()
		{
			// With the default template nothing would change, so the source is returned as is, and
			// no var is checked or shifted.
			if (!this.UsingReplacement)
				return this.SourceString;
			
			StringBuilder builder = new StringBuilder(this.SourceString);
			Stack<CodeVar> vars = createVarIndexList(this.Vars);
			while (vars.Count > 0)
			{
				int lengthDelta, index;
				CodeVar item = vars.Pop();
				// Index refers to the original SourceString, not to the builder being changed.
				if (item.Index >= this.SourceString.Length)
					throw new ArgumentException("Source string is does not match the source");

				string substring = this.SourceString.Substring(item.Index, item.Length);
				if (!substring.Equals(builder.ToString().Substring(item.Index + item.Offset, item.Length)))
					throw new ArgumentException("Source string is unexpected");

				// The template's "{0}" is replaced by the var text. For example, the template
				// "[{0}]" turns "$a" into "[$a]", a delta of +2.
				lengthDelta = builderReplaceSubstring(builder, item, this.ReplacerTemplate.Replace(DefaultReplacerTemplate, substring), out index);
				// ToArray takes a snapshot of the remaining vars. Only vars whose Index is after
				// the replaced position get the length delta added to Offset.
				foreach (CodeVar varItem in vars.ToArray())
					if (varItem.Index > index)
						varItem.Offset += lengthDelta;
			}
			return builder.ToString();
		}
	}
}
