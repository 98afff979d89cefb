using System;
using Ralsavel.Resources;
using Ralsavel.Shell.Console;
using Ralsavel.Shared;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Определяет объект интерфейса <see cref="IEnvironmentFactory"/>, который используется для взаимодействия
    /// с классом <see cref="Manager.Manager"/>, который обеспечивает процедуру
    /// автоматического создания новой копии интеллектуальной среды с использованием заданных параметров и настройки.
    /// </summary>
    public class EnvironmentFactory : IEnvironmentFactory
    {
        private ConfidenceFactor fullPrecisionFactor;

        /// <summary>
        /// Позволяет производному классу определить процедуру настройки новой интеллектуальной среды после ее создания.
        /// </summary>
        /// <param name="environment">Создаваемая по шаблонам новая интеллектуальная среда.</param>
        protected virtual void setupEnvironment(ShellEnvironment environment) { }

        /// <summary>
        /// Возвращает или задает консоль для использования создаваемой по шаблонам интеллектуальной средой.
        /// Если свойству <see cref="Console"/> присвоено значение null, то новая среда создается без консоли.
        /// </summary>
        public IConsole Console { get; set; }

        /// <summary>
        /// Возвращает или задает коллекцию внешних типов переменных в системе <see cref="VariableTypeCollection"/>, которые будут автоматически использоваться для создания вновь синхронизированного набора внешних типов <see cref="ExternalVariableTypeCollection"/>. Если свойству присвоено значение null, то новый набор будет пустым.
        /// </summary>
        public VariableTypeCollection VariableTypes { get; set; }

        /// <summary>
        /// Возвращает или задает средство для работы с ресурсами <see cref="Ralsavel.Resources.ResourceSystem"/>, копия которого будет автоматически
        /// использоваться при создании новой интеллектуальной среды <see cref="ShellEnvironment"/>.
        /// </summary>
        public ResourceSystem ResourceSystem { get; set; }

        /// <summary>
        /// Возвращает или задает фактор уверенности, соответствующий максимальной точности вычислений для создаваемых интеллектуальных сред.
        /// </summary>
        public ConfidenceFactor FullPrecisionFactor
        {
            get
            {
                return this.fullPrecisionFactor;
            }
            set
            {
                // Check runs before the assignment, so a value it rejects is never stored.
                value.Check();

                this.fullPrecisionFactor = value;
            }
        }

        /// <summary>
        /// Возвращает или задает режим ведения системной истории для создаваемых интеллектуальных сред.
        /// </summary>
        public HistoryMode HistoryMode { get; set; }

        /// <summary>
        /// Возвращает новый экземпляр класса EnvironmentFactory.
        /// </summary>
        public EnvironmentFactory()
        {
            this.fullPrecisionFactor = ConfidenceFactor.DefaultFullPrecisionFactor;
        }

        /// <summary>
        /// Создает и возвращает новую интеллектуальную среду, используя существующие шаблоны, представленные в свойствах данного объекта.
        /// </summary>
        public ShellEnvironment CreateEnvironment()
        {
            // Each environment gets its own copies. The dispose flags below make the environment
            // dispose its console and resources, and with shared instances that would dispose the
            // factory's templates.
            ResourceSystem resourceSystem = ResourceSystem is Object ? (ResourceSystem)ResourceSystem.DeepClone() : null;
            // The console must also implement ICloneable; otherwise this cast throws
            // InvalidCastException.
            IConsole console = Console is Object ? (IConsole)((ICloneable)Console).Clone() : null;

            ShellEnvironment newEnvironment = null, environment = null;

            try
            {
                environment = new ShellEnvironment(console, VariableTypes, resourceSystem, this.FullPrecisionFactor, EnvironmentDisposeFlags.ForceConsoleDisposal | EnvironmentDisposeFlags.ForceResourcesDisposal);
                environment.History.Mode = HistoryMode;

                setupEnvironment(environment);

                // Ownership passes to newEnvironment only after setup succeeds. Clearing
                // environment keeps the finally block from disposing the returned object.
                newEnvironment = environment;
                environment = null;
            }
            finally
            {
                // environment is still non-null here only when setting the history mode or
                // setupEnvironment threw.
                if (environment is Object) environment.Dispose();
            }

            return newEnvironment;
        }
    }
}
