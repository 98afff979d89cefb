using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Security;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Представляет объект, выполняющий компиляцию исходного кода из файлов, имена которых заданы объектами класса <see cref="String"/>,
	/// в сборку с привилегиями безопастности полного доступа. Позволяет взаимодействовать с объектами из
	/// других доменов приложений.
	/// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public sealed class FileCompilerMarshalByRef : FileCompilerMarshalByRef<String>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		public FileCompilerMarshalByRef() : base()
		{
		}
	}
}
