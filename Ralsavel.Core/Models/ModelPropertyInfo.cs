using System;


using System.Reflection;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Объект, содержащий информацию о свойстве модельного класса.
    /// </summary>
    public sealed class ModelPropertyInfo
    {
        /// <summary>
        /// Code Contracts checks these invariants after every public member runs, so each
        /// constructor must assign all four fields.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant() {
            Contract.Invariant(getMethod != null);
            Contract.Invariant(setMethod != null);
            Contract.Invariant(name != null);
            Contract.Invariant(type != null);
        }

        private readonly String name;
        /// <summary>
        /// Возвращает имя свойства.
        /// </summary>
        public String Name
        {
            get { return name; }
        }

        /// <summary>
        /// Both accessors must exist, so a read-only or write-only property cannot be wrapped by
        /// this class.
        /// </summary>
        readonly MethodInfo getMethod;
        readonly MethodInfo setMethod;

        private readonly Type type;
        /// <summary>
        /// Возвращает тип свойства.
        /// </summary>
        public Type Type
        {
            get { return type; }
        }

        /// <summary>
        /// The reflected property is required non-null; name, type and both accessors are expected
        /// to come from it to satisfy the invariant.
        /// </summary>
        internal ModelPropertyInfo(PropertyInfo modelPropertyInfo)
        {
            Contract.Requires(modelPropertyInfo != null);

            var attribute = (ModelPropertyAttribute)Attribute.GetCustomAttribute(modelPropertyInfo, typeof(ModelPropertyAttribute), true);
            if (attribute == null)
            {
                throw new RalsavelModelException(RalsavelModelException.InvalidModelProperty);
            }

            getMethod = modelPropertyInfo.GetGetMethod();
            setMethod = modelPropertyInfo.GetSetMethod();
            if (getMethod == null || setMethod == null)
            {
                throw new RalsavelModelException(RalsavelModelException.InvalidModelPropertyAccessors);
            }

            name = attribute.NameIsDefined ? attribute.Name : modelPropertyInfo.Name;
            type = modelPropertyInfo.PropertyType;
        }

        #region Методы

        /// <summary>
        /// Возвращает значение свойства в виде объекта универсального типа.
        /// </summary>
        /// <typeparam name="T">Тип, в виде объекта которого возвращается значение свойства</typeparam>
        /// <param name="instance">Объект, у которого свойство необходимо получить.
        /// Если объект не поддерживает тип свойства, произойдёт исключение <see cref="InvalidCastException"/>.</param>
        /// <returns>Объект со значением свойства.</returns>
        public T Get<T>(Object instance) {
            // Requires with a type argument throws ArgumentNullException at runtime, unlike the
            // plain Requires in the constructor.
            Contract.Requires<ArgumentNullException>(instance != null);

            return (T)getMethod.Invoke(instance, null);
        }

        /// <summary>
        /// Задаёт свойству у заданного объекта значение в виде объекта универсального типа.
        /// </summary>
        /// <typeparam name="T">Тип, в виде объекта которого задаётся значение свойства</typeparam>
        /// <param name="instance">Объект, у которого свойство необходимо получить.
        /// Если объект не поддерживает тип свойства, произойдёт исключение <see cref="InvalidCastException"/>.</param>
        /// <param name="value">Объект со значением свойства.
        /// T - любой тип, если свойство имеет ссылочный тип - возможно значение null.</param>
        public void Set<T>(Object instance, T value) {
            // Only the instance is checked; value may be null whenever T is a reference type.
            Contract.Requires<ArgumentNullException>(instance != null);

            setMethod.Invoke(instance, new object[] { value });
        }

        #endregion Методы
    }
}
