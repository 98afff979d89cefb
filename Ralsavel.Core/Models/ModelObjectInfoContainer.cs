using System;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Поставляет объекты объекта модели.
    /// </summary>
    public static class ModelObjectInfoContainer
    {
        /// <summary>
        /// Возвращает информацию об объекте модели. Если указанный объект не является экземпляром класса, реализующего
        /// интерфейс <see cref="IModelObjectInfoContainer"/>, возвращаемое значение равно экземпляру класса <see cref="ModelObjectInfo"/>,
        /// созданному для заданного объекта.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="instance"/> имеет значение <c>null</c>.</exception>
        public static ModelObjectInfo GetObjectInfo(object instance)
        {
            if (instance == null) { throw new ArgumentNullException("instance"); }

            // Objects that supply their own info are asked for it; any other object gets a generic
            // ModelObjectInfo built for it.
            IModelObjectInfoContainer infoContainer = instance as IModelObjectInfoContainer;
            if (infoContainer == null) {
                return new ModelObjectInfo(instance);
            }

            return infoContainer.GetObjectInfo();
        }
    }
}
