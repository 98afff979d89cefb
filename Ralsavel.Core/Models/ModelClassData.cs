using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsavel.Core.Models.Registry;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Данные класса модели.
    /// </summary>
    [Serializable]
    public sealed class ModelClassData : IEquatable<ModelClassData>
    {
        /// <summary>
        /// The fields are readonly, so the data is immutable once constructed, which equality and
        /// hashing depend on.
        /// </summary>
        readonly string name;
        readonly string textName;
        readonly string modelName;

        readonly ReadOnlyCollection<string> properties;

        readonly ModelClassType type;


        /// <summary>
        /// Инициализирует новый экземпляр данных класса модели; текстовое имя берётся из реестра классов модели.
        /// </summary>
        /// <param name="name">Имя класса модели.</param>
        /// <param name="type">Тип класса модели.</param>
        /// <param name="modelName">Имя модели.</param>
        /// <param name="properties">Имена свойств класса модели.</param>
        internal ModelClassData(string name, ModelClassType type, string modelName, IEnumerable<string> properties)
        {
            this.name = name;
            this.textName = ModelRegistry.GetModelClassData(name).TextName;
            this.modelName = modelName;
            this.type = type;
            this.properties = new ReadOnlyCollection<string>(properties.ToList());
        }


        /// <summary>
        /// Возвращает текстовое (отображаемое) имя класса.
        /// </summary>
        public string TextName { get { return textName; } }


        /// <summary>
        /// Возвращает тип класса.
        /// </summary>
        public ModelClassType Type { get { return type; } }


        /// <summary>
        /// Определяет, равен ли текущий объект-данные указанному объекту.
        /// </summary>
        /// <param name="obj">Объект, с которым будет выполняться сравнение.</param>
        /// <returns><see langword="true" />, если значения объектов равны, иначе - <see langword="false" />.</returns>
        public override bool Equals(object obj) { return Equals(obj as ModelClassData); }


        /// <summary>
        /// Служит хэш-функцией для определенного типа.
        /// </summary>
        /// <returns>Хэш-код объекта.</returns>
        public override int GetHashCode() { return (name ?? string.Empty).GetHashCode() ^ (modelName ?? string.Empty).GetHashCode(); }


        /// <summary>
        /// Определяет, равен ли текущий объект-данные указанному объекту типа <see cref="ModelClassData" />.
        /// </summary>
        /// <param name="other">Объект, с которым будет выполняться сравнение.</param>
        /// <returns><see langword="true" />, если значения объектов равны, иначе - <see langword="false" />.</returns>
        [Pure]
        public bool Equals(ModelClassData other)
        {
            if (other == null) return false;
            return name == other.name && textName == other.textName && modelName == other.modelName
                && type == other.type && properties.SequenceEqual(other.properties);
        }
    }
}
