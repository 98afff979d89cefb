using System;
using System.Collections.ObjectModel;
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
        /// Возвращает тип класса.
        /// </summary>
        public ModelClassType Type { get { return default(ModelClassType);}}


        /// <summary>
        /// Определяет, равен ли текущий объект-данные указанному объекту.
        /// </summary>
        /// <param name="obj">Объект, с которым будет выполняться сравнение.</param>
        /// <returns><see langword="true" />, если значения объектов равны, иначе - <see langword="false" />.</returns>
        public override bool Equals(object obj) { return default(bool);}


        /// <summary>
        /// Служит хэш-функцией для определенного типа.
        /// </summary>
        /// <returns>Хэш-код объекта.</returns>
        public override int GetHashCode() { return default(int);}


        /// <summary>
        /// Определяет, равен ли текущий объект-данные указанному объекту типа <see cref="ModelClassData" />.
        /// </summary>
        /// <param name="other">Объект, с которым будет выполняться сравнение.</param>
        /// <returns><see langword="true" />, если значения объектов равны, иначе - <see langword="false" />.</returns>
        [Pure]
        public bool Equals(ModelClassData other) { return default(bool);}
    }
}
