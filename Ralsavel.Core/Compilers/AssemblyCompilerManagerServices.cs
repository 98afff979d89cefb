using System.CodeDom;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Предоставляет методы расширения для наборов <see cref="AssemblyCompilerCollection{T}"/>.
	/// </summary>
	public static class AssemblyCompilerManagerServices
	{
		/// <summary>
		/// Создает экземпляр <see cref="AssemblySourceCompiler{T}"/>, сборки из строк исходного кода в указанном домене,
		/// и добавляет в набор.
		/// </summary>
		/// <param name="compilers">Набор компиляторов, в который необходимо добавить
		/// <see cref="AssemblySourceCompiler{T}"/>.</param>
		/// <param name="name">
		/// Init. <see cref="AssemblyCompilerItemBase.Name"/> для <see cref="AssemblySourceCompiler{T}"/>.</param>
		/// <param name="sources">Строки исходного кода для <see cref="AssemblySourceCompiler{T}"/>.</param>
		public static AssemblySourceCompiler<object>
			AddSourceCompiler(this AssemblyCompilerCollection<object> compilers, string name, params string[] sources)
		{
			// The object-typed overloads create the non-generic compiler classes; the second
			// argument is always null in these helpers.
			var result = new AssemblySourceCompiler(name, null, sources);
			// The compiler is added before it is returned, so the caller gets an instance that
			// already belongs to the collection.
			compilers.Add(result);
			return result;
		}

		/// <summary>
		/// Создает экземпляр <see cref="AssemblyFileCompiler{T}"/>, сборки из файлов в исходном коде в указанном домене,
		/// и добавляет в набор.
		/// </summary>
		/// <param name="compilers">Набор компиляторов, в который необходимо добавить
		/// <see cref="AssemblyFileCompiler{T}"/>.</param>
		/// <param name="name">
		/// Init. <see cref="AssemblyCompilerItemBase.Name"/> для <see cref="AssemblyFileCompiler{T}"/>.</param>
		/// <param name="filenames">Файлы с исходным кодом <see cref="AssemblyFileCompiler{T}"/>.</param>
		public static AssemblyFileCompiler<object>
			AddFileCompiler(this AssemblyCompilerCollection<object> compilers, string name, params string[] filenames)
		{
			// Only the file names are passed here; nothing in this helper checks that the files
			// exist.
			var result = new AssemblyFileCompiler(name, null, filenames);
			compilers.Add(result);
			return result;
		}

		/// <summary>
		/// Создает экземпляр <see cref="AssemblyCodeDomCompiler{T}"/>, сборки из объектов <see cref="CodeCompileUnit"/>
		/// в указанном домене, и добавляет в набор.
		/// </summary>
		/// <param name="compilers">Набор компиляторов, в который необходимо добавить
		/// <see cref="AssemblyCodeDomCompiler"/>.</param>
		/// <param name="name">
		/// Init. <see cref="AssemblyCompilerItemBase.Name"/> для <see cref="AssemblyCodeDomCompiler"/>.</param>
		/// <param name="units">Объекты <see cref="CodeCompileUnit"/> для <see cref="AssemblyCodeDomCompiler"/>.</param>
		public static AssemblyCodeDomCompiler<object>
			AddDomCompiler(this AssemblyCompilerCollection<object> compilers, string name, params CodeCompileUnit[] units)
		{
			var result = new AssemblyCodeDomCompiler(name, null, units);
			compilers.Add(result);
			return result;
		}

		/// <summary>
		/// Создает экземпляр <see cref="AssemblySourceCompiler{T}"/>, сборки из строк исходного кода в указанном домене,
		/// и добавляет в набор.
		/// </summary>
		/// <param name="compilers">Набор компиляторов, в который необходимо добавить
		/// <see cref="AssemblySourceCompiler{T}"/>.</param>
		/// <param name="name">
		/// Init. <see cref="AssemblyCompilerItemBase.Name"/> для <see cref="AssemblySourceCompiler{T}"/>.</param>
		/// <param name="sources">Строки исходного кода для <see cref="AssemblySourceCompiler{T}"/>.</param>
		public static AssemblySourceCompiler<string>
			AddSourceCompiler(this AssemblyCompilerCollection<string> compilers, string name, params string[] sources)
		{
			// The string-typed collection gets the generic compiler closed over string, which
			// keeps the overloads apart by collection type.
			var result = new AssemblySourceCompiler<string>(name, null, sources);
			compilers.Add(result);
			return result;
		}

		/// <summary>
		/// Создает экземпляр <see cref="AssemblyFileCompiler{T}"/>, сборки из файлов в исходном коде в указанном домене,
		/// и добавляет в набор.
		/// </summary>
		/// <param name="compilers">Набор компиляторов, в который необходимо добавить
		/// <see cref="AssemblyFileCompiler{T}"/>.</param>
		/// <param name="name">
		/// Init. <see cref="AssemblyCompilerItemBase.Name"/> для <see cref="AssemblyFileCompiler{T}"/>.</param>
		/// <param name="filenames">Файлы с исходным кодом <see cref="AssemblyFileCompiler{T}"/>.</param>
		public static AssemblyFileCompiler<string>
			AddFileCompiler(this AssemblyCompilerCollection<string> compilers, string name, params string[] filenames)
		{
			// This matches the object overload except for the generic argument; the second
			// argument is again always null.
			var result = new AssemblyFileCompiler<string>(name, null, filenames);
			compilers.Add(result);
			return result;
		}

		/// <summary>
		/// Создает экземпляр <see cref="AssemblyCodeDomCompiler{T}"/>, сборки из объектов <see cref="CodeCompileUnit"/>
		/// в указанном домене, и добавляет в набор.
		/// </summary>
		/// <param name="compilers">Набор компиляторов, в который необходимо добавить
		/// <see cref="AssemblyCodeDomCompiler"/>.</param>
		/// <param name="name">
		/// Init. <see cref="AssemblyCompilerItemBase.Name"/> для <see cref="AssemblyCodeDomCompiler"/>.</param>
		/// <param name="units">Объекты <see cref="CodeCompileUnit"/> для <see cref="AssemblyCodeDomCompiler"/>.</param>
		public static AssemblyCodeDomCompiler<CodeCompileUnit>
			AddDomCompiler(this AssemblyCompilerCollection<CodeCompileUnit> compilers, string name, params CodeCompileUnit[] units)
		{
			var result = new AssemblyCodeDomCompiler<CodeCompileUnit>(name, null, units);
			compilers.Add(result);
			return result;
		}
	}
}
