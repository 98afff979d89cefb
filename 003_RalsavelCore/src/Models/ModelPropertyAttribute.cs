using System;
using System.Diagnostics.Contracts;
using System.Reflection;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Указывает, что свойство класса модели видно как свойство модели.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class ModelPropertyAttribute : Attribute
    {
        string name;


        /// <summary>
        /// Возвращает или задает имя свойства класса модели.
        /// </summary>
        public string Name { get { return default(string);} set {} }


        /// <summary>
        /// Возвращает значение, указывающее, задано ли имя свойства.
        /// </summary>
        public bool NameIsDefined { get { return default(bool);}}


        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ModelPropertyAttribute" />.
        /// </summary>
        public ModelPropertyAttribute() {
        }

        /// <summary>
        /// Определяет, применен ли атрибут <see cref="ModelPropertyAttribute" /> к члену класса.
        /// </summary>
        /// <param name="modelClassInfo">Член класса модели.</param>
        /// <returns><see langword="true" />, если член класса имеет атритибут модели свойства, иначе - <see langword="false" />.</returns>
        public static bool IsDefined(MemberInfo modelClassInfo)
        {
            // A null member throws ArgumentNullException.
            Contract.Requires<ArgumentNullException>(modelClassInfo != null);

            return default(bool);
        }


        /// <summary>
        /// Определяет, является ли <paramref name="name" /> правильным именем.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <returns><see langword="true" />, если правильное, иначе - <see langword="false" />.</returns>
        [Pure]
        public static bool NameIsValid(string name) { return default(bool);}
    }
}
