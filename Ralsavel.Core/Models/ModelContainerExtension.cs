using System.Collections.Generic;
using ObjectModelRules = Ralsavel.Core.Models.ModelRules;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Определяет функциональный метод расширения для <see cref="IModelContainerExtension"/>.
	/// </summary>
	public static class ModelContainerExtension
	{
		/// <summary>
		/// Получает все непосредственные вложенные дочерние элементы объекта-дочернего контейнера модели
		/// без дополнительной фильтрации, включая объекты-расширения и их дочерние элементы.
		/// </summary>
		/// <param name="instance"><see cref="IModelContainerExtension"/>, чьи дочерние элементы следует получить.</param>
		/// <returns>
		/// <see cref="IEnumerable&lt;T&gt;"/> непосредственно вложенных дочерних объектов-контейнеров модели
		/// и объектов-расширений.
		/// </returns>
		public static IEnumerable<object> GetChildren(this IModelContainerExtension instance)
		{
			// Passes the None filter, so every direct child comes back, extension objects
			// included; the traversal itself is done by ModelRules.GetChildren.
			return ObjectModelRules.GetChildren(instance, ModelObjectFilters.None);
		}

		/// <summary>
		/// Получает все непосредственные вложенные дочерние элементы объекта-дочернего контейнера модели
		/// в соответствии с указанным фильтром, включая объекты-расширения и их дочерние элементы.
		/// </summary>
		/// <param name="instance"><see cref="IModelContainerExtension"/>, чьи дочерние элементы следует получить.</param>
		/// <param name="objectFilter">NULL или функция, фильтрующая дочерние элементы.</param>
		/// <returns>
		/// <see cref="IEnumerable&lt;T&gt;"/> непосредственно вложенных дочерних объектов-контейнеров модели
		/// и объектов-расширений, фильтруемых с помощью <paramref name="objectFilter"/>.
		/// </returns>
		public static IEnumerable<object> GetChildren(this IModelContainerExtension instance, ModelObjectFilter objectFilter)
		{
			// A null filter is allowed by the contract and is handed to ModelRules as it stands;
			// this wrapper adds no check of its own.
			return ObjectModelRules.GetChildren(instance, objectFilter);
		}


		/// <summary>
		/// Получает рекурсивную коллекцию всех вложенных дочерних элементов объекта-дочернего контейнера модели
		/// без дополнительной фильтрации, включая объекты-расширения и их дочерние элементы.
		/// </summary>
		/// <param name="instance"><see cref="IModelContainerExtension"/>, чьи дочерние элементы следует получить.</param>
		/// <returns>
		/// <see cref="IEnumerable&lt;T&gt;"/> рекурсивных вложенных дочерних объектов-контейнеров модели
		/// и объектов-расширений.
		/// </returns>
		public static IEnumerable<object> GetNestedChildren(this IModelContainerExtension instance)
		{
			// Same as the direct-children overload but recursive; the None filter keeps the whole
			// subtree, extension objects and their children included.
			return ObjectModelRules.GetNestedChildren(instance, ModelObjectFilters.None);
		}

		/// <summary>
		/// Получает рекурсивную коллекцию всех вложенных дочерних элементов объекта-дочернего контейнера модели
		/// в соответствии с указанным фильтром, включая объекты-расширения и их дочерние элементы.
		/// </summary>
		/// <param name="instance"><see cref="IModelContainerExtension"/>, чьи дочерние элементы следует получить.</param>
		/// <param name="objectFilter">NULL или функция, фильтрующая дочерние элементы.</param>
		/// <returns>
		/// <see cref="IEnumerable&lt;T&gt;"/> рекурсивных вложенных дочерних объектов-контейнеров модели
		/// и объектов-расширений, фильтруемых с помощью <paramref name="objectFilter"/>.
		/// </returns>
		public static IEnumerable<object> GetNestedChildren(this IModelContainerExtension instance, ModelObjectFilter objectFilter)
		{
			// Recursive walk with the caller's filter; it is applied by
			// ModelRules.GetNestedChildren, not here.
			return ObjectModelRules.GetNestedChildren(instance, objectFilter);
		}
	}
}
