using System;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Описывает идентификатор метода, локальной переменной или константы, объявленной в скомпилированном теле определенной области видимости или сборки. Идентификатор содержит его имя, глубину
	/// области видимости, на котором она объявлена, а также префикс.
	/// </summary>
	public sealed class CodeVar
	{

		public string Name { get; private set; }
		public int Index { get; private set; }
		public string VarPrefix { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.CodeVar"/>.
		/// </summary>
		/// <param name="name">Имя переменной константы или метода.</param>
		/// <param name="index">Индекс объявленной области видимости.</param>
		/// <param name="varPrefix">Префикс видимости.</param>
		public CodeVar(string name, int index, string varPrefix)
		{

			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			// Index is the position of the name in the source, so negative values are rejected.
			if (index < 0)
			{
				throw new System.ArgumentOutOfRangeException("index");
			}
			if (varPrefix == null)
			{
				throw new ArgumentNullException("varPrefix");
			}

			Name = name;
			Index = index;
			VarPrefix = varPrefix;

		}

		public override string ToString()
		{
			// For example prefix "p", name "x" and index 2 give "px(2)".
			return string.Format("{0}{1}({2})", VarPrefix, Name, Index);
		}

		public override bool Equals(object obj)
		{

			if (object.ReferenceEquals(obj, null))
			{
				return false;
			}

			CodeVar codeVar = obj as CodeVar;
			if (codeVar != null)
			{
				return Name.Equals(codeVar.Name) && VarPrefix.Equals(codeVar.VarPrefix) && Index == codeVar.Index;
			}

			string str = obj as string;
			if (str != null)
			{
				// Comparing with a string looks at the name only, so prefix and index are ignored.
				return Name.Equals(str);
			}

			return false;

		}

		public override int GetHashCode()
		{
			// Hash uses all three fields, which matches CodeVar-to-CodeVar equality but not
			// equality with a string; equal string matches can hash differently.
			return Name.GetHashCode() ^ VarPrefix.GetHashCode() ^ Index.GetHashCode();
		}

	}

}
