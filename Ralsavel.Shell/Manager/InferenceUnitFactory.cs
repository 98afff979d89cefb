using System;
using System.Linq;

using System.Reflection;

using Ralsavel.Shell.Inference;



namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Представляет простую фабрику модулей вывода.
    /// </summary>
    public class InferenceUnitFactory :  IInferenceUnitFactory
    {
        private ConstructorInfo inferenceUnitConstructor;
        private Type creatorType;
        /// <summary>
        /// Получает или задаёт тип модуля вывода.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// Значение свойства равно <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Указанный тип не может использоваться в качестве типа модуля вывода,
        /// поскольку не реализует интерфейс <see cref="IInferenceUnit"/>.
        /// -или-
        /// Указанный тип не может использоваться в качестве типа модуля вывода,
        /// т.к. не содержит открытого конструктора, принимающего один аргумент типа <see cref="ShellEnvironment"/>.
        /// </exception>
        public Type CreatorType
        {
            get
            {
                return creatorType;
            }
            set
            {
                if (ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("CreatorType");
                }
                // Only interfaces are checked, so an abstract type implementing IInferenceUnit
                // passes here and fails only when invoked.
                if (!value.GetInterfaces().Contains(typeof(IInferenceUnit)))
                {
                    throw new ArgumentException(String.Format("Тип \"{0}\" не может использоваться в качестве {1}.{2}, т.к. не реализует интерфейс {3}.", value.FullName, "InferenceUnitFactory", "CreatorType", "IInferenceUnit"), "CreatorType");
                }
                // GetConstructor with a type array finds only a public instance constructor taking
                // exactly one ShellEnvironment.
                ConstructorInfo inferenceUnitConstructor = value.GetConstructor(new Type[] { typeof(ShellEnvironment) });
                if (ReferenceEquals(inferenceUnitConstructor, null))
                {
                    throw new ArgumentException(String.Format("Тип \"{0}\" не может использоваться в качестве {1}.{2}, т.к. не содержит открытого конструктора, принимающего один аргумент {3}.", value.FullName, "InferenceUnitFactory", "CreatorType", "ShellEnvironment"), "CreatorType");
                }
                // Both fields are assigned only after both checks pass, so a rejected type leaves
                // the previous type and constructor in place.
                this.creatorType = value;
                this.inferenceUnitConstructor = inferenceUnitConstructor;
            }
        }
        /// <summary>
        /// Инициализирует новый экземпляр класса с указанными параметрами конструктора.
        /// </summary>
        /// <exception cref="ArgumentNullException">Параметр <paramref name="creatorType"/> равен <c>null</c>.</exception>
        /// <exception cref="ArgumentException">
        /// Указанный тип не может использоваться в качестве типа модуля вывода,
        /// поскольку не реализует интерфейс <see cref="IInferenceUnit"/>.
        /// -или-
        /// Указанный тип не может использоваться в качестве типа модуля вывода,
        /// т.к. не содержит открытого конструктора, принимающего один аргумент типа <see cref="ShellEnvironment"/>.
        /// </exception>
        public InferenceUnitFactory(Type creatorType)
        {
            // Goes through the property so the constructor gets the same validation and the cached
            // ConstructorInfo is always set.
            this.CreatorType = creatorType;
        }
        /// <summary>
        /// Создаёт и возвращает модуль вывода в указанной среде.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Параметр <paramref name="environment"/> равен <c>null</c>.</exception>
        public IInferenceUnit CreateInferenceUnit(ShellEnvironment environment)
        {
            if (ReferenceEquals(environment, null))
            {
                throw new ArgumentNullException("environment");
            }
            // Exceptions from the unit's constructor reach the caller wrapped in
            // TargetInvocationException by reflection.
            IInferenceUnit result = (IInferenceUnit)inferenceUnitConstructor.Invoke(new object[] {environment});
            // The hook runs on every new unit before it is returned.
            setupInferenceUnit(result);
            return result;
        }
        /// <summary>
        /// Выполняет дополнительную настройку модуля вывода.
        /// </summary>
        /// <param name="inferenceUnit">Модуль вывода, который необходимо настроить.</param>
        protected virtual void setupInferenceUnit(IInferenceUnit inferenceUnit)
        {
        }
    }
}
