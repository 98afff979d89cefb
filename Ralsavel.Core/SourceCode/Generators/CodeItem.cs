/*
 * Base of the source generators: subclasses implement generateCode and may override getCodeBlocks,
 * while the public GenerateCode and GetCodeBlocks methods check their arguments for null and then
 * call them. Static helpers serve all generators, validating and normalizing identifiers and
 * appending keywords, names, block bodies, accessor lists and where clauses to a StringBuilder.
 * Most keyword helpers first append one space, so callers can chain them without adding
 * separators. Item linking and the void checks for event and property types live here as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Ralsavel.Core.SourceCode.Generators
{
	public abstract class CodeItem : ICodeGenerator
	{
		public const string Void = "void";

		public const string Null = "null";

		protected abstract void generateCode(StringBuilder builder);

		/// <summary>
		/// Does nothing by default, so a generator without blocks contributes none; overrides
		/// append their own blocks to the list.
		/// </summary>
		protected virtual void getCodeBlocks(List<CodeBlock> blocks)
		{

		}

		public void GenerateCode(StringBuilder builder)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			this.generateCode(builder);
		}

		public void GetCodeBlocks(List<CodeBlock> blocks)
		{
			if (blocks == null)
			{
				throw new ArgumentNullException("blocks");
			}
			this.getCodeBlocks(blocks);
		}

		public CodeBlock[] GetCodeBlocks(bool removeEmptyBlocks = false)
		{
			return GetCodeBlocks(this, removeEmptyBlocks);
		}

		public string GenerateCode()
		{
			return GetGeneratedCode(this);
		}

		public static string GetGeneratedCode(ICodeGenerator generator)
		{
			if (generator == null)
			{
				throw new ArgumentNullException("generator");
			}
			StringBuilder builder = new StringBuilder();
			generator.GenerateCode(builder);
			return builder.ToString();
		}

		/// <summary>
		/// Collects blocks from the generator, drops nulls and, if asked, blocks whose source is
		/// empty, then removes duplicates with Distinct, which keeps the first occurrence of each
		/// in its original order.
		/// </summary>
		public static CodeBlock[] GetCodeBlocks(ICodeGenerator generator, bool removeEmptyBlocks = false)
		{
			if (generator == null)
			{
				throw new ArgumentNullException("generator");
			}
			List<CodeBlock> result = new List<CodeBlock>();
			generator.GetCodeBlocks(result);
			result.RemoveAll((codeBlock) => (codeBlock == null));
			if (removeEmptyBlocks)
			{
				result.RemoveAll((codeBlock) => (codeBlock.IsSourceEmpty));
			}
			return result.Distinct().ToArray();
		}

		/// <summary>
		/// Checks the shape of a generic type name in one scan, using a bracket depth and three
		/// flags: afterIdPart means a comma may follow, afterGenericSign means a dot may follow,
		/// and beforeIdPart means an identifier character is still required. For example
		/// "List&lt;int&gt;" passes, while "List&lt;&gt;", "A..B", "A&lt;B&gt;&gt;" and the
		/// unclosed "A&lt;B" all fail.
		/// </summary>
		public static bool CheckTemplateString(string name)
		{
			int bracketLevel = 0;
			bool afterIdPart = false;
			bool afterGenericSign = false;
			bool beforeIdPart = false;
			foreach (char chr in name)
			{
				switch (chr)
				{
					case '<':
						if (beforeIdPart)
						{
							return false;
						}
						bracketLevel++;
						afterIdPart = false;
						afterGenericSign = false;
						beforeIdPart = true;
						break;
					case '>':
						if (beforeIdPart)
						{
							return false;
						}
						if (bracketLevel > 0)
						{
							bracketLevel--;
							// Inside outer brackets a closing bracket counts as an identifier end,
							// so "A<B<C>,D>" may put a comma after "C>"; at depth zero no comma
							// may follow.
							afterIdPart = (bracketLevel > 0);
							afterGenericSign = true;
						}
						else
						{
							return false;
						}
						break;
					case ',':
						// A comma is accepted only inside brackets, right after a letter, a digit or a
						// closing bracket, so "A<,B>" and "A,B" are both rejected.
						if (beforeIdPart || !afterIdPart)
						{
							return false;
						}
						afterIdPart = false;
						afterGenericSign = false;
						beforeIdPart = true;
						break;
					case '.':
						if (beforeIdPart || !afterGenericSign)
						{
							return false;
						}
						afterGenericSign = false;
						beforeIdPart = true;
						break;
					case '-':
					case '=':
					default:
						// A character clears a pending identifier requirement only if it is a
						// letter or digit; spaces and other symbols leave it pending, so "A<B, C>"
						// passes because the space after the comma changes nothing.
						bool idPart = Char.IsLetterOrDigit(chr);
						if (beforeIdPart)
						{
							beforeIdPart = !idPart;
						}
						afterIdPart = (bracketLevel > 0) && idPart;
						afterGenericSign = true;
						break;
				}
			}
			// A valid string closes every bracket and does not end right after '<', ',' or '.'.
			if (bracketLevel == 0)
			{
				return !beforeIdPart;
			}
			return false;
		}

		/// <summary>
		/// Accepts dot-separated parts with no empty part: "A.B" passes, while "", ".A", "A." and
		/// "A..B" fail.
		/// </summary>
		public static bool CheckNamespaceString(string name)
		{
			bool beforeDot = false;
			foreach (char chr in name)
			{
				if (chr == '.')
				{
					if (!beforeDot)
					{
						return false;
					}
					beforeDot = false;
				}
				else
				{
					beforeDot = true;
				}
			}
			return beforeDot;
		}

		/// <summary>
		/// Normalizes an identifier or returns null when it is invalid. It trims the text, sets
		/// aside a "global::" prefix, checks the rest with a regex chosen by nameType, requires a
		/// leading letter, and for namespaces also requires a trailing letter and non-empty dot
		/// parts. For example " global::Foo " becomes "global::Foo" by default but null as a
		/// namespace, and "1abc" is null because it starts with a digit.
		/// </summary>
		public static string GetIdString(string name, CodeNameType nameType)
		{
			if (name == null)
			{
				return null;
			}
			string nameTrimmed = name.Trim();
			bool globalNameSpace;
			if (nameTrimmed.StartsWith("global::"))
			{
				globalNameSpace = true;
				nameTrimmed = nameTrimmed.Substring("global::".Length);
			}
			else
			{
				globalNameSpace = false;
			}
			if (nameTrimmed.Length == 0)
			{
                return null;
			}
            Regex regex;
            switch (nameType)
            {
                case CodeNameType.Namespace:
                    if (globalNameSpace)
                    {
                        return null;
                    }
                    regex = new Regex(@"^(?<type>\w[\w\.]*)$", RegexOptions.Compiled | RegexOptions.ExplicitCapture);
                    break;
                case CodeNameType.TemplateName:
                    // Template names may also contain dots, angle brackets, commas and whitespace;
                    // their nesting is checked later by CheckTemplateString.
                    regex = new Regex(@"^(?<type>\w[\w\.\<\>\,\s]*)$", RegexOptions.Compiled | RegexOptions.ExplicitCapture);
                    break;
                default:
                    regex = new Regex(@"^(?<type>\w+)$", RegexOptions.Compiled | RegexOptions.ExplicitCapture);
                    break;
            }
            Match match = regex.Match(nameTrimmed);
			Group typeGroup = match.Groups["type"];
			if (!typeGroup.Success)
			{
				return null;
			}
			string typePart = typeGroup.Value;
			if (typePart.Length == 0)
			{
				return null;
			}
			// The regexes accept digits and underscores as \w, so the first character is checked
			// on its own: "_x" and "9x" both give null.
			if (!Char.IsLetter(typePart, 0))
			{
				return null;
			}
			switch (nameType)
			{
				case CodeNameType.Namespace:
					if (!Char.IsLetter(typePart, typePart.Length - 1))
					{
						return null;
					}
					if (!CheckNamespaceString(typePart))
					{
						return null;
					}
					break;
				case CodeNameType.TemplateName:
					if (!CheckTemplateString(typePart))
					{
						return null;
					}
					break;
			}
			// The prefix is put back only after validation, so it is never part of the checked
			// text.
			if (globalNameSpace)
			{
				return "global::" + typePart;
			}
			return typePart;
		}

		/// <summary>
		/// Same as GetIdString, but throws RalsavelCoreException with the "InvalidCodeIdentifier"
		/// code instead of returning null.
		/// </summary>
		public static string GetCheckedIdString(string name, CodeNameType nameType)
		{
			string result = GetIdString(name, nameType);
			if (result == null)
			{
                throw new RalsavelCoreException("InvalidCodeIdentifier", String.Format("Задан неверный идентификатор \"{0}\" для объекта исходного кода.", name));
			}
			return result;
		}

		/// <summary>
		/// Writes a space, then "prefix." when a non-empty interface prefix is given, then the
		/// name: "IFoo" and "Bar" give " IFoo.Bar".
		/// </summary>
		public static void GenerateNameCode(StringBuilder builder, string name, string interfacePrefix = null)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			builder.Append(' ');
			if ((interfacePrefix != null) && (interfacePrefix.Length > 0))
			{
				builder.Append(interfacePrefix);
				builder.Append('.');
			}
			builder.Append(name);
		}

		public static void GenerateAccessCode(StringBuilder builder, CodeAccessModifier accessModifier)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			// The space is written even for modifiers with no keyword, so the default case leaves
			// just a single space.
			builder.Append(' ');
			switch (accessModifier)
			{
				default:
					break;
				case CodeAccessModifier.Private:
					builder.Append("private");
					return;
				case CodeAccessModifier.Protected:
					builder.Append("protected");
					return;
				case CodeAccessModifier.Public:
					builder.Append("public");
					return;
				case CodeAccessModifier.Internal:
					builder.Append("internal");
					return;
				case CodeAccessModifier.InternalProtected:
					builder.Append("internal protected");
					return;
			}

		}

		public static void GenerateAttributeCode(StringBuilder builder, CodeMethodAttribute attribute)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			builder.Append(' ');
			switch (attribute)
			{
				default:
					break;
				case CodeMethodAttribute.Abstract:
					builder.Append("abstract");
					return;
				case CodeMethodAttribute.Override:
					builder.Append("override");
					return;
				case CodeMethodAttribute.SealedOverride:
					builder.Append("sealed override");
					return;
				case CodeMethodAttribute.Static:
					builder.Append("static");
					return;
				case CodeMethodAttribute.Virtual:
					builder.Append("virtual");
					return;
				case CodeMethodAttribute.New:
					builder.Append("new");
					return;
				case CodeMethodAttribute.NewVirtual:
					builder.Append("new virtual");
					return;
				case CodeMethodAttribute.NewStatic:
					builder.Append("new static");
					return;
				case CodeMethodAttribute.NewAbstract:
					builder.Append("new abstract");
					return;
			}
		}

		public static void GenerateAttributeCode(StringBuilder builder, CodeFieldAttribute attribute)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			builder.Append(' ');
			switch (attribute)
			{
				default:
					break;
				case CodeFieldAttribute.Const:
					builder.Append("const");
					return;
				case CodeFieldAttribute.ReadOnly:
					builder.Append("readonly");
					return;
				case CodeFieldAttribute.Static:
					builder.Append("static");
					return;
				case CodeFieldAttribute.StaticReadOnly:
					builder.Append("static readonly");
					return;
			}
		}

		public static void GenerateAttributeCode(StringBuilder builder, CodeClassAttribute attribute)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			builder.Append(' ');
			switch (attribute)
			{
				default:
					break;
				case CodeClassAttribute.Abstract:
					builder.Append("abstract");
					return;
				case CodeClassAttribute.Sealed:
					builder.Append("sealed");
					return;
				case CodeClassAttribute.Static:
					builder.Append("static");
					return;
			}
		}

		public static void GenerateAttributeCode(StringBuilder builder, CodeArgumentAttribute attribute)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			builder.Append(' ');
			switch (attribute)
			{
				default:
					break;
				case CodeArgumentAttribute.Out:
					builder.Append("out");
					return;
				case CodeArgumentAttribute.Ref:
					builder.Append("ref");
					return;
			}
		}

		/// <summary>
		/// A null block ends a bodyless declaration with ";". An empty block becomes "{ }" with
		/// scopes and nothing without them; otherwise the block source is written, wrapped in
		/// braces on their own lines when useScopes is set.
		/// </summary>
		public static void GenerateBlockCode(StringBuilder builder, CodeBlock codeBlock, bool useScopes = true)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			if (codeBlock == null)
			{
				builder.AppendLine(";");
			}
			else
			{
				if (codeBlock.IsSourceEmpty)
				{
					if (useScopes)
					{
						builder.AppendLine("{ }");
					}
				}
				else
				{
					if (useScopes)
					{
						builder.AppendLine("{");
					}
					builder.AppendLine(codeBlock.GetSourceCode());
					if (useScopes)
					{
						builder.AppendLine("}");
					}
				}
			}
		}

		public static void GenerateConversionCode(StringBuilder builder, CodeConversionType conversionType)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			builder.Append(' ');
			switch (conversionType)
			{
				default:
					break;
				case CodeConversionType.Explicit:
					builder.Append("explicit");
					return;
				case CodeConversionType.Implicit:
					builder.Append("implicit");
					return;
			}
		}

		/// <summary>
		/// Writes an interface accessor list such as " { get; set; }"; an unlisted value leaves the
		/// braces with nothing between them.
		/// </summary>
		public static void GenerateAccessCode(StringBuilder builder, CodeInterfaceAccessMethod accessMethod)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			string accessMethodString;
			switch (accessMethod)
			{
				case CodeInterfaceAccessMethod.GetOnly:
					accessMethodString = "get;";
					break;
				case CodeInterfaceAccessMethod.SetOnly:
					accessMethodString = "set;";
					break;
				case CodeInterfaceAccessMethod.GetSet:
					accessMethodString = "get; set;";
					break;
				default:
					accessMethodString = String.Empty;
					break;
			}
			builder.AppendFormat(" {{ {0} }}", accessMethodString);
		}

		/// <summary>
		/// Sets LinkedObject on each item that implements IHasLinkedObject, skips the others, and
		/// returns how many were set; three items of which two implement it give 2.
		/// </summary>
		public static int LinkObjects(IEnumerable<object> items, object linkingObject)
		{
			int result = 0;
			foreach (object item in items)
			{
				IHasLinkedObject hasLinkedObject = item as IHasLinkedObject;
				if (hasLinkedObject != null)
				{
					hasLinkedObject.LinkedObject = linkingObject;
					result++;
				}
			}
			return result;
		}

		/// <summary>
		/// Throws ArgumentException when the type equals the Void constant, since an event cannot
		/// be void.
		/// </summary>
		public static void CheckEventType(CodeObjectType objectType)
		{
			if (objectType.Equals(CodeItem.Void))
			{
				throw new ArgumentException(String.Format("Тип события не может быть задан как \"{0}\".", CodeItem.Void), "innerType");
			}
		}

		public static void CheckPropertyType(CodeObjectType objectType)
		{
			if (objectType.Equals(CodeItem.Void))
			{
				throw new ArgumentException(String.Format("Тип свойства не может быть задан как \"{0}\".", CodeItem.Void), "innerType");
			}
		}

		public static void GeneratePartialCode(StringBuilder builder, bool isPartial)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			if (isPartial)
			{
				builder.Append(" partial");
			}
		}

		/// <summary>
		/// Appends " where X" for each non-null, non-empty declaration in order and skips the rest;
		/// a null sequence writes nothing.
		/// </summary>
		public static void GenerateWhereDeclarationsCode(StringBuilder builder, IEnumerable<string> whereDeclarations)
		{
			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			if (whereDeclarations != null)
			{
				foreach (string whereDeclaration in whereDeclarations)
				{
					if ((whereDeclaration != null) && (whereDeclaration.Length > 0))
					{
						builder.Append(" where ");
						builder.Append(whereDeclaration);
					}
				}
			}
		}
	}
}
