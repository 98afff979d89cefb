using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Определяет компонент для использования с паттерном «компоновщик».
	/// </summary>
	/// <typeparam name="TComponent">Тип компонента.</typeparam>
	/// <typeparam name="TChildrenCollection">Тип коллекции дочерних компонентов.</typeparam>
	public interface IComponent<out TComponent, out TChildrenCollection>
		where TComponent:IComponent<TComponent, TChildrenCollection>
		where TChildrenCollection:class, IEnumerable<TComponent>
	{
		/// <summary>
		/// Возвращает список дочерних компонентов.
		/// </summary>
		TChildrenCollection Children { get; }

		/// <summary>
		/// Возвращает значение, указывающее, является ли компонент составным.
		/// </summary>
		bool IsComposite { get; }
	}
}
