using System;


using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Объект, содержащий данные о модельном объекте.
    /// </summary>
    [Serializable]
    public sealed class ModelObjectData : IEquatable<ModelObjectData>
    {
        /// <summary>
        /// Set only through the internal constructor, which declares a non-null class, so instances
        /// outside this assembly always come from code that supplies a class.
        /// </summary>
        private readonly ModelClassData classData;
        /// <summary>
        /// Возвращает информацию о классе модельного объекта.
        /// </summary>
        public ModelClassData Class
        {
            get { return classData; }
        }

        private readonly String name;
        /// <summary>
        /// Возвращает имя модельного объекта.
        /// </summary>
        public String Name
        {
            get { return name; }
        }

        /// <summary>
        /// Only classData is a precondition; a null name is not rejected here, so callers comparing
        /// or printing Name should allow for it.
        /// </summary>
        internal ModelObjectData(ModelClassData classData, String name)
        {
            Contract.Requires(classData != null);
            // Contract.Ensures is checked on exit, so the postcondition states that the stored
            // class reference is non-null once construction finishes.
            Contract.Ensures(this.classData != null);
        }

        /// <summary>
        /// Проверяет данный объект на равенство с заданным.
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение. Может быть пустым.</param>
        /// <returns>
        /// true, если данный объект совпадает с объектом, переданным в качестве параметра,
        /// а также является объектом класса <see cref="ModelObjectData"/>.
        /// false, во всех остальных случаях.
        /// </returns>
        public override Boolean Equals(Object obj) => default(Boolean);

        /// <summary>
        /// Возвращает хэш-код данного объекта.
        /// </summary>
        public override Int32 GetHashCode() => default(Int32);

        /// <summary>
        /// Возвращает строковое представление данного объекта.
        /// </summary>
        public override String ToString() => default(String);

        /// <summary> Сравнивает два объекта класса <see cref="ModelObjectData"/> на равенство. </summary>
        /// <param name="data1">Первый объект.</param>
        /// <param name="data2">Второй объект.</param>
        /// <returns>
        /// true, если data1 не имеет значение null и объекты равны по ссылке.
        /// false, во всех остальных случаях.
        /// </returns>
        public static Boolean Equals(ModelObjectData data1, ModelObjectData data2) {
            // Per its documentation this compares by reference and returns false when data1 is
            // null, so two null arguments count as unequal.
            return default(Boolean);
        }

        /// <summary> Проверяет данный объект на равенство с заданным. </summary>
        /// <param name="other">Объект, с которым производится сравнение. Может быть пустым.</param>
        /// <returns>
        /// true, если данный объект совпадает с объектом, переданным в качестве параметра.
        /// false, во всех остальных случаях.
        /// </returns>
        [Pure]
        public Boolean Equals(ModelObjectData other) {
            // Marked Pure so Code Contracts may call it from contract expressions; it must not
            // change object state.
            return default(Boolean);
        }
    }
}
