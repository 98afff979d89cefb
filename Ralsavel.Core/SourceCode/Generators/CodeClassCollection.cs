using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Представляет набор <see cref="CodeObject"/>, всегда принимающих параметр <see cref="CodeAccessModifier.Default"/>
	/// в качестве модификатора доступа, и определенных дополнительными переопределениями или вспомогательными системами
	/// для использования в классе <see cref="CodeClass"/>.
	/// </summary>
	[CodeAcceptor(Target = CodeItemTarget.Class)]
	public sealed class CodeClassCollection : CodeObjectCollection<CodeObject>
	{
		/// <summary>
		/// Создает экземпляр <see cref="CodeClassCollection"/> для дальнейшего создания кода в объявлении класса.
		/// </summary>
		/// <param name="items">Начальная коллекция для элементов.</param>
		public CodeClassCollection(IEnumerable<CodeObject> items = null)
			: base(CodeObjectCollectionGenerationType.LineFeed, items)
		{
		}

		/// <summary>
		/// Создает экземпляр <see cref="CodeClassCollection"/> для дальнейшего создания кода в объявлении класса.
		/// </summary>
		/// <param name="items">Инициализирующий список элементов.</param>
		public CodeClassCollection(params CodeObject[] items)
			: this((IEnumerable<CodeObject>)items)
		{
		}
	}
}
