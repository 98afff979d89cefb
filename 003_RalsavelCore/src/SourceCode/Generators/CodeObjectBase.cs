using System;
using System.Collections.Generic;
using System.Reflection;
using CodeTypesAndAccess = System.Collections.Generic.KeyValuePair<System.Collections.Generic.IEnumerable<System.Type>, System.Reflection.BindingFlags>;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a named C# code object.
	/// </summary>
	public abstract class CodeObjectBase : CodeItem
	{
		/// <summary>
		/// Splits the specified where declaration into its items.
		/// </summary>
		/// <param name="whereDeclaration"></param>
		/// <returns></returns>
		protected static IEnumerable<string> GetArrayFromItem(string whereDeclaration)
		{
			// Spaces, tabs and commas all separate items, and empty entries are dropped. For
			// example, "T : class, new()" gives "T", ":", "class", "new()".
			return whereDeclaration.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Gets or sets name of the object.
		/// </summary>
		public string Name { get; protected set; }

		protected CodeObjectBase(string name, CodeNameType nameType)
		{
			// An invalid name is replaced through GetIdString rather than rejected.
			this.Name = GetIdString(name, nameType);
		}

		/// <summary>
		/// Gets name of the method without template.
		/// </summary>
		/// <returns></returns>
		public string GetNameWithoutTemplate()
		{
			// Everything from the first "<" is dropped. For example, "List<T>" gives "List".
			return this.Name.Split('<')[0];
		}
		public override string ToString()
		{
			return this.Name;
		}
	}
}
