using System.Collections.Specialized;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Представляет реализацию информации о компиляции сборки, защищенной от транспортировки между доменами приложения.
	/// </summary>
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public sealed class AssemblyCompilationInfoMarshalByRef : System.MarshalByRefObject, IAssemblyCompilationInfo
	{
		/// <summary>
		/// Результат компиляции.
		/// </summary>
		/// <value>Результат компиляции.</value>
		public CompilerResults Results { get; private set; }

		/// <summary>
		/// Создает экземпляр <see cref="AssemblyCompilationInfoMarshalByRef"/> и инициализирует значение свойства Results.
		/// </summary>
		/// <param name="results">Результат компиляции для инициализации свойства Results.</param>
		public AssemblyCompilationInfoMarshalByRef(CompilerResults results) { Results = results; }

		#region Реализация класса CompilerResults.

		/// <summary>
		/// Определяет, что сборка была успешно скомпилирована.
		/// </summary>
		public bool IsCompiled { get { return Results != null; } }

		/// <summary>
		/// Коллекция Errors и Warnings <see cref="CompilerResults"/>.
		/// </summary>
		/// <value>Коллекция Errors и Warnings <see cref="CompilerResults"/>.
		/// Может принимать значение <c>null</c>.</value>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public CompilerErrorCollection Errors { get { return Results == null ? null : Results.Errors; } }

		/// <summary>
		/// Поток вывода <see cref="CompilerResults"/>.
		/// </summary>
		/// <value>Поток вывода <see cref="CompilerResults"/>.</value>
		/// <remarks>В данном случае поток содержит точную передачу работы исполняемого файла csc.exe.
		/// Для сборок <see cref="CompilerResults"/>, которые хранятся в памяти, если параметр передается в
		/// compilerparameters.TempFiles.KeepFiles, в потоке вывода указывается путь к исходному файлу посредством
		/// параметра /out:.</remarks>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public StringCollection Output { get { return Results == null ? null : Results.Output; } }		

		/// <summary>
		/// Путь к сборке для <see cref="CompilerResults"/>.
		/// Если результат <see cref="CompilerResults.CompiledAssembly"/> не присвоен в памяти,
		/// <see cref="CompilerResults.PathToAssembly"/> будет содержать строку. Определите, что именно возвращает
		/// <see cref="CompilerResults.PathToAssembly"/>, если она указана как PathToAssembly.
		/// Если имя файла <see cref="CompilerResults.CompiledAssembly"/> поставляет PathToAssembly, то
		/// <see cref="CompilerResults.CompiledAssembly"/> нужно вернуть как результат.
		/// </summary>
		/// <value>Путь к сборке для <see cref="CompilerResults"/>.</value>
		public string OutputPath { get { return Results == null ? null : Results.PathToAssembly; } }

		#endregion
	}
}
