using System;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents type of a C# code object.
	/// </summary>
	public sealed class CodeObjectType : CodeObjectBase
	{
		/// <summary>
		/// gets regex string that represents array string of CodeObjectType instance.
		/// </summary>
		public const string ArrayStringRegex = "(?<arrayString>[\\w\\s\\,\\.\\<\\>]*)";

		private bool isTemplate;
		private string value;

		private void construct(string arrayString)
		{
			// An array without an array string gets "[]". Otherwise the string goes inside the
			// brackets: Name "int" with "," gives "int[,]".
			if (this.IsArray && (arrayString == null || arrayString == ""))
				this.value = this.Name + "[]";
			else if (this.IsArray)
				this.value = this.Name + string.Format("[{0}]", arrayString);
			else
				this.value = this.Name;
		}
		private string getArrayString()
		{
			// The rank is written as commas: Dimensions 3 gives ",,". Dimensions 0 would give a
			// negative count and throw ArgumentOutOfRangeException.
			return new string(',', this.Dimensions - 1);
		}
		private static bool compare(CodeObjectType objType, string s)
		{
			if (objType == null)
				return false;
			// A non-array type matches only a string equal to its text, an array type matches
			// any string containing "[", and a null string never matches.
			return s == null ? false : (objType.IsArray ? (s.Split('[').Length > 1) : objType.value == s);
		}

		/// <summary>
		/// Gets or sets string that represents array string of CodeObjectType instance.
		/// </summary>
		public string ArrayString { get; private set; }
		/// <summary>
		/// Gets or sets dimensions of an any array CodeObjectType instance.
		/// </summary>
		public int Dimensions { get; private set; }
		/// <summary>
		/// Gets whether this is an array CodeObjectType instance.
		/// </summary>
		public bool IsArray
		{
			get
			{
				// Dimensions 0 means the type is not an array.
				return this.Dimensions != 0;
			}
		}
		/// <summary>
		/// Gets whether this is a template CodeObjectType instance.
		/// </summary>
		public bool IsTemplate
		{
			get
			{
				return this.isTemplate;
			}
		}
		/// <summary>
		/// Gets fixed string value of the CodeObjectType instance.
		/// </summary>
		public string Value
		{
			get
			{
				return this.value.CheckExpectedParameter().CheckEvaluateThrow();
			}
		}

		public static implicit operator CodeObjectType(string typeName)
		{
			// A null string converts to null rather than to an empty type.
			return (typeName != null) ? new CodeObjectType(typeName) : (CodeObjectType)null;
		}
		public static bool operator ==(CodeObjectType objType, string s)
		{
			return compare(objType, s);
		}
		public static bool operator ==(string s, CodeObjectType objType)
		{
			return compare(objType, s);
		}
		public static bool operator !=(CodeObjectType objType, string s)
		{
			return !compare(objType, s);
		}
		public static bool operator !=(string s, CodeObjectType objType)
		{
			return !compare(objType, s);
		}

		protected override void generateCode(StringBuilder builder)
		{
            this.Value.CheckExpectedParameter().AppendTo(builder.CheckExpectedParameter("builder"));
		}
		public override string ToString()
		{
            return this.Value.CheckExpectedParameter().CheckEvaluateThrow();
		}
		public override bool Equals(object obj)
		{
			// Two types are equal when their text is equal.
			return this.EqualsUncertain(obj, (entry1, entry2) => entry1.ToString() == entry2.ToString());
		}
		public override int GetHashCode()
		{
			// Hashes the same text that Equals compares.
			return this.value.CheckExpectedParameter().GetHashCode();
		}
		public static string GetArrayString(bool isArray)
		{
			// true gives "[]" and false gives an empty string.
			return isArray ? "[]" : string.Empty;
		}
		public static string GetArrayString(int dimensions)
		{
			// Dimensions 0 gives an empty string, 1 gives "[]", and 2 gives "[,]".
			return dimensions == 0 ? string.Empty : string.Format("[{0}]", new string(',', dimensions - 1));
		}
	}
}
