namespace Ralsavel.Core.Models
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Представляет атрибут применения для свойства модели.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class ModelPropertyAttribute : Attribute
    {
        /// <summary>
        /// Представитель имени объекта модели.
        /// </summary>
        private string name;

        /// <summary>
        /// Инициализирует новый экземпляр класс <see cref="ModelPropertyAttribute"/>.
        /// </summary>
        public ModelPropertyAttribute()
        { }

        /// <summary>
        /// Возвращает или задаёт имя (тег) свойства модели.
        /// </summary>
        /// <value>Имя (тег) свойства модели.</value>
        /// <exception cref="System.ArgumentException">
        /// Параметр <paramref name="value"/> имеет некорректное значение.
        /// </exception>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // The name rule is shared with ModelClassAttribute, so class and property names
                // accept the same values.
                if (!NameIsValid(value))
                {
                    // The property name is given as the parameter name, because "value" means
                    // nothing to a caller using attribute syntax.
                    throw new ArgumentException("Invalid property name.", "Name");
                }

                this.name = value;
            }
        }

        /// <summary>
        /// Возвращает значение, определяющее, задано ли имя свойства модели.
        /// </summary>
        /// <value>True, если имя свойства задано 
        /// (не равна <strong>null</strong>), иначе -- false.</value>
        public bool NameIsDefined
        {
            get
            {
                // The field stays null until Name is assigned, so this is false for an attribute
                // applied without a Name argument.
                return this.name != null;
            }
        }

        /// <summary>
        /// Возвращает значение, определяющее, имеет ли <see cref="MemberInfo"/> 
        /// атрибут <see cref="ModelPropertyAttribute"/>.
        /// </summary>
        /// <param name="modelClassInfo">Объект, представляющий информацию о свойстве.</param>
        /// <exception cref="ArgumentNullException">Если параметр <paramref name="modelClassInfo"/> 
        /// равен <strong>null</strong>.</exception>
        /// <returns>True, если свойство имеет атрибут, иначе -- false.</returns>
        public static bool IsDefined(MemberInfo modelClassInfo)
        {
            if (modelClassInfo == null)
            {
                throw new ArgumentNullException("modelClassInfo");
            }

            // The attribute is declared with Inherited = false, so passing true here does not make
            // it visible on an overriding property.
            return modelClassInfo.IsDefined(typeof(ModelPropertyAttribute), true);
        }

        /// <summary>
        /// Возвращает значение, определяющее, является ли указанное имя атрибута 
        /// свойства модели корректным.
        /// </summary>
        /// <param name="name">Имя (тег) свойства.</param>
        /// <returns>True, если имя атрибута свойства корректно, иначе -- false.</returns>
        public static bool NameIsValid(string name)
        {
            // Delegating keeps one validation rule, and any change to it affects both attribute
            // kinds.
            return ModelClassAttribute.NameIsValid(name);
        }
    }
}
