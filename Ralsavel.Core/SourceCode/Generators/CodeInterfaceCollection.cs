using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Представляет коллекцию объектов источника кода, предназначенных для использования с конструкцией интерфейса.
	/// </summary>
	[CodeAcceptor(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceCollection : CodeObjectCollection<CodeObject>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeInterfaceCollection"/>, устанавливая свойства значениями по умолчанию.
		/// </summary>
		/// <param name="items">Объекты, которыми будет инициализирована данная коллекция.</param>
		public CodeInterfaceCollection(IEnumerable<CodeObject> items = null)
			: base(CodeObjectCollectionGenerationType.LineFeed, items)
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeInterfaceCollection"/>, устанавливая свойства значениями по умолчанию.
		/// </summary>
		/// <param name="items">Объекты, которыми будет инициализирована данная коллекция.</param>
		public CodeInterfaceCollection(params CodeObject[] items)
			: this((IEnumerable<CodeObject>)items)
		{
		}
	}
}
