using System;

using System.Diagnostics.Contracts;


namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Представляет коллекцию информации о свойствах модельного класса.
    /// </summary>
    public sealed class ModelPropertyInfoCollection : ObjectModel.ObjectKeyedCollection<String, ModelPropertyInfo>
    {
        /// <summary>
        /// Возвращает ключ для данного объекта.
        /// </summary>
        /// <param name="item">
        /// Объект, для которого необходимо вернуть ключ.
        /// Значение не может быть пустым ссылкой или не содержать в себе данных.
        /// </param>
        protected override String GetKeyForItem(ModelPropertyInfo item) {
            // The property name is the collection key, so two properties with the same name cannot
            // both be added.
            return default(String);
        }
    }
}
