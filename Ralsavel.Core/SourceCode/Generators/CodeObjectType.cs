/*
 * Models a type reference in generated code as a name plus an optional array suffix, e.g. "int" or
 * "List<int>[,]". Constructors take the suffix as text, a dimension count or a flag; all are
 * converted to the text form and checked in construct, which fixes Dimensions and the combined
 * Value. The implicit string conversion splits a trailing bracket suffix off the name, and
 * equality with strings compares against Value.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    using System;
    using System.CodeDom;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    public sealed class CodeObjectType : CodeObjectBase
    {
        /// <summary>
        /// Allowed content between array brackets: word characters, whitespace, commas, dots and
        /// angle brackets, possibly none at all.
        /// </summary>
        public const string ArrayStringRegex = @"(?<arrayString>[\w\s\,\.\<\>]*)";

        private bool isTemplate;
        private string value;

        #region .ctor

        private CodeObjectType(string name) :
            base(name, CodeNameType.TemplateName)
        {
            // Only the presence of both characters counts, not their order or nesting.
            this.isTemplate =
                this.Name.Contains('<') &&
                this.Name.Contains('>');
        }

        private void construct(string arrayString)
        {
            if (arrayString != null)
            {
                // Anchored to the whole string, so any character outside the allowed set, such as
                // ']', fails the match and the group reports no success.
                var arrayStringRegex = new Regex(
                    string.Format(@"^{0}$", CodeObjectType.ArrayStringRegex),
                    RegexOptions.ExplicitCapture | RegexOptions.Compiled);

                var arrayStringGroup = arrayStringRegex.Match(arrayString).Groups["arrayString"];
                if (!arrayStringGroup.Success)
                {
                    var message = string.Format(
                        "Строка \"{0}\", определяющая параметры массива, задана неверно.",
                        arrayString);

                    throw new ArgumentException(message, "arrayString");
                }
            }

            this.ArrayString = arrayString;
            // One more than the comma count: "" gives 1, "," gives 2, and " , " also gives 2. A
            // null arrayString means not an array, with 0 dimensions.
            this.Dimensions = arrayString != null
                ? arrayString.Count(ch => ch == ',') + 1
                : 0;

            if (this.Name.Equals(Void) &&
                this.IsArray)
            {
                throw new ArgumentException("Тип void не может быть массивом.", "name");
            }

            // Value is computed once here; with name "int" and arrayString "," it is "int[,]".
            this.value = this.Name + this.getArrayString();
        }

        private string getArrayString()
        {
            if (this.IsArray)
            {
                return string.Format("[{0}]", this.ArrayString);
            }

            return string.Empty;
        }

        private static bool compare(CodeObjectType objType, string s)
        {
            // Both sides null count as equal, since objType and s can only be the same reference
            // when both are null. Otherwise the comparison is ordinal against Value, which keeps
            // the suffix text as given, so a type parsed from "int[ , ]" does not equal "int[,]".
            return
                ReferenceEquals(objType, s) ||
                !ReferenceEquals(objType, null) &&
                objType.Value.Equals(s);
        }

        #endregion

        public string ArrayString { get; private set; }
        public int Dimensions { get; private set; }

        public bool IsArray
        {
            get
            {
                return this.Dimensions > 0;
            }
        }

        public bool IsTemplate
        {
            get
            {
                return this.isTemplate;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
        }

        #region .ctor

        /// <param name="arrayString">
        /// Определяет параметры массива (например, "<c>,</c>" для двумерного массива).
        /// Если передать null, то тип не будет считаться массивом.
        /// </param>
        public CodeObjectType(string name, string arrayString) :
            this(name)
        {
            this.construct(arrayString);
        }

        /// <param name="dimensions">
        /// Если передать 0, то тип не будет считаться массивом.
        /// </param>
        public CodeObjectType(string name, int dimensions) :
            this(name)
        {
            var arrayString = GetArrayString(dimensions);
            this.construct(arrayString);
        }

        /// <param name="isArray">
        /// Если передать false, то тип не будет считаться массивом.
        /// </param>
        public CodeObjectType(string name, bool isArray = false) :
            this(name)
        {
            var arrayString = GetArrayString(isArray);
            this.construct(arrayString);
        }

        #endregion

        #region Operators

        public static implicit operator CodeObjectType(string typeName)
        {
            if (typeName == null)
            {
                // A null string converts to a null reference, not to an object.
                return null;
            }

            var name = typeName.Trim();

            // RightToLeft with the $ anchor finds the bracket group at the very end of the trimmed
            // text.
            var allRegexPattern = string.Format(@"(?<all>\[{0}\])$", CodeObjectType.ArrayStringRegex);
            var allRegex = new Regex(allRegexPattern,
                                     RegexOptions.ExplicitCapture |
                                     RegexOptions.Compiled |
                                     RegexOptions.RightToLeft);

            var match = allRegex.Match(name);
            var arrayStringGroup = match.Groups["arrayString"];
            var allGroup = match.Groups["all"];

            string varTypeName;
            string arrayString;
            if (arrayStringGroup.Success &&
                allGroup.Success)
            {
                // Everything from the opening bracket on is cut away and trailing spaces and tabs
                // are removed, so "int [ , ]" gives name "int" and arrayString " , " with 2
                // dimensions. Without a trailing group, as in "string", the whole text is the name
                // and arrayString is null.
                varTypeName = name.Remove(allGroup.Index).TrimEnd(' ', '\t');
                arrayString = arrayStringGroup.Value;
            }
            else
            {
                varTypeName = name;
                arrayString = null;
            }

            return new CodeObjectType(varTypeName, arrayString);
        }

        public static bool operator ==(CodeObjectType objType, string s)
        {
            return CodeObjectType.compare(objType, s);
        }

        public static bool operator ==(string s, CodeObjectType objType)
        {
            return CodeObjectType.compare(objType, s);
        }

        public static bool operator !=(CodeObjectType objType, string s)
        {
            return !CodeObjectType.compare(objType, s);
        }

        public static bool operator !=(string s, CodeObjectType objType)
        {
            return !CodeObjectType.compare(objType, s);
        }

        #endregion

        protected override void generateCode(StringBuilder builder)
        {
            CodeItem.GenerateNameCode(builder, this.Name);
            builder.Append(this.getArrayString());
        }

        #region Overrides

        public override string ToString()
        {
            return this.Value;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            var codeObjectType = obj as CodeObjectType;
            if (codeObjectType != null)
            {
                // Two types compare on name, dimension count and exact suffix text, so "int[,]"
                // and "int[ ,]" differ; against a string only Value is compared.
                return
                    this.Dimensions == codeObjectType.Dimensions &&
                    this.Name.Equals(codeObjectType.Name) &&
                    string.Equals(this.ArrayString, codeObjectType.ArrayString);
            }

            return
                obj is string &&
                this.Value.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashing Value fits both Equals branches, since equal names and suffixes give equal
            // Value.
            return this.Value.GetHashCode();
        }

        #endregion

        public static string GetArrayString(bool isArray)
        {
            if (!isArray)
            {
                return null;
            }

            // An empty suffix, not null, marks a one-dimensional array.
            return string.Empty;
        }

        public static string GetArrayString(int dimensions)
        {
            if (dimensions == 0)
            {
                return null;
            }
            if (dimensions == 1)
            {
                return string.Empty;
            }

            // For example, 3 dimensions give ",,". A negative count reaches the StringBuilder
            // constructor as a negative capacity, which throws ArgumentOutOfRangeException.
            var length = dimensions - 1;
            var builder = new StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                builder.Append(',');
            }

            return builder.ToString();
        }
    }
}
