/*
 * Builds the reflection-based description of a model class. The constructor reads
 * ModelClassAttribute from the type, collects the public instance properties marked with
 * ModelPropertyAttribute, and resolves the optional name property. It then creates a
 * ModelClassData snapshot through setupData. UpdateData reruns setupData with the same attribute
 * values and replaces data with a new snapshot.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Информация о классе модели.
    /// </summary>
    public sealed class ModelClassInfo
    {
        ModelClassData data;

        readonly ModelClassAttribute attribute;

        readonly ModelPropertyInfo nameProperty;

        readonly ModelPropertyInfoCollection properties;


        void setupData(string className, ModelClassType type, string modelName)
        {
            Contract.Requires(
                ModelClassAttribute.NameIsValid(className)
            );

            Contract.Requires(
                modelName != null
            );

            Contract.Requires(
                this.properties != null
            );

            Contract.Ensures(
                data != null
            );

            // The snapshot gets the class name, the type, the model name and the property names in
            // the collection's order; ModelClassData compares names as a sequence, so order
            // affects equality.
            data = new ModelClassData(className, type, modelName, properties.Select(property => property.Name));
        }


        [ContractInvariantMethod]
        void ObjectInvariant()
        {
            // data must be set when construction ends; the setupData call at the end of the
            // constructor satisfies this.
            Contract.Invariant(
                data != null
            );
        }


        /// <summary>
        /// Возвращает данные класса.
        /// </summary>
        public ModelClassData Data { get { return data; } }


        /// <summary>
        /// Возвращает информацию о свойстве имени модели.
        /// </summary>
        public ModelPropertyInfo NameProperty { get { return nameProperty; } }


        /// <summary>
        /// Возвращает информацию о свойствах класса модели.
        /// </summary>
        public ModelPropertyInfoCollection Properties { get { return properties; } }


        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ModelClassInfo" />.
        /// </summary>
        /// <param name="modelClassType">Тип, представляющий класс модели.</param>
        public ModelClassInfo(Type modelClassType)
        {
            Contract.Requires<ArgumentNullException>(
                modelClassType != null
            );

            Contract.Ensures(
                properties != null
            );

            attribute = ModelClassAttribute.GetFromType(modelClassType);
            // A type without ModelClassAttribute is rejected with UnknownModelClassType before any
            // properties are read.
            if (attribute == null)
            {
                throw new RalsavelModelException(RalsavelModelException.UnknownModelClassType);
            }

            // Model properties are the public instance properties marked with ModelPropertyAttribute.
            properties = new ModelPropertyInfoCollection(
                modelClassType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(property => ModelPropertyAttribute.IsDefined(property))
                    .Select(property => new ModelPropertyInfo(property)));

            // A null NameProperty leaves nameProperty null; a name that is not among the marked
            // properties fails with UnknownModelClassName.
            if (attribute.NameProperty != null)
            {
                if (!properties.Contains(attribute.NameProperty))
                {
                    throw new RalsavelModelException(RalsavelModelException.UnknownModelClassName);
                }
                nameProperty = properties[attribute.NameProperty];
            }

            // Runs last because setupData requires properties to be built already.
            setupData(attribute.ClassName, attribute.Type, attribute.ModelName);
        }


        /// <summary>
        /// Выполняет обновление информации о данных класса модели.
        /// </summary>
        public void UpdateData() { 
            setupData(attribute.ClassName, attribute.Type, attribute.ModelName);
        }
    }
}
