using System.CodeDom;
using System.CodeDom.Compiler;
using System.Security;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Представляет объект, выполняющий компиляцию исходного кода из файлов, имена которых получаются из элементов типа
	/// <typeparamref name="TUnit"/>, в сборку с привилегиями безопастности полного доступа.
	/// Позволяет взаимодействовать с объектами из других доменов приложения.
	/// </summary>
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	public class FileCompilerMarshalByRef<TUnit> : AssemblyCompilerMarshalByRef<TUnit>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		public FileCompilerMarshalByRef() : base()
		{
		}

		/// <summary>
		/// Компилирует сборку.
		/// </summary>
		/// <param name="compilationType">Тип результирующей сборки.</param>
		/// <returns>Если компиляция прошла успешно, возвращается <see langword="true"/>. В противном случае возвращается <see langword="false"/>.</returns>
		protected override bool compile(AssemblyCompilationType compilationType)
		{
			// Units are taken as file names; a unit that is not a string makes the cast throw.
			var fileNames = this.ConvertUnits<string>();
			// Files are read by the compiler at compile time, so missing files appear as compiler
			// errors in the results.
			return this.CompileFromFile(compilationType, fileNames);
		}
	}
}
