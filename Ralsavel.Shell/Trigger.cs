using System;
using Ralsavel.Shell.Metadata;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Представляет характеристику, установленную отдельным знанием,
    /// представленную как точка зрения и актуальность на опыт и продуцируемую оболочкой обратную связь.
    /// </summary>
    public class Trigger : ITrigger
    {
        /// <summary>
        /// Ожидаемый результат выполнения триггера на проверку в этом окружении.
        /// </summary>
        private readonly Boolean expectedResult;

        /// <summary>
        /// При переопределении в производном классе выполняет указанную проверку и 
        /// возвращает ее результат.
        /// </summary>
        protected virtual Boolean getResult(ShellEnvironment environment)
        {
            // The base trigger always yields true. Its Response is therefore true exactly when
            // ExpectedResult is true.
            return true;
        }

        /// <summary>
        /// При переопределении в производном классе выполняет указанную проверку 
        /// корректности предоставленного ввода.
        /// </summary>
        protected virtual void validate(ShellEnvironment environment)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Trigger"/> с заданными параметрами.
        /// </summary>
        /// <param name="expectedResult">Результат по умолчанию для выполнения проверки данного триггера.</param>
        public Trigger(Boolean expectedResult)
        {
            this.expectedResult = expectedResult;
        }

        /// <summary>
        /// Получает значение, определяющее результат, который ожидается
        /// при выполнении проверки, связанной с данным триггером.
        /// </summary>
        public Boolean ExpectedResult
        {
            get { return expectedResult; }
        }

        /// <summary>
        /// Выполняет проверку состояния среды окружения.
        /// </summary>
        /// <param name="environment">Окружение выполнения, где выполняется проверка.</param>
        public Boolean Response(ShellEnvironment environment)
        {
            if (Object.ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");

            // The result is compared with the expected value, not returned directly. A trigger
            // with ExpectedResult false responds when its check fails.
            return getResult(environment) == ExpectedResult;
        }

        /// <summary>
        /// Выполняет проверку триггера и генерирует исключения при его некорректности.
        /// </summary>
        /// <param name="environment">Окружение выполнения, где выполняется проверка.</param>
        public void Check(ShellEnvironment environment)
        {
            if (Object.ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");

            validate(environment);
        }

        /// <summary>
        /// Выводит информацию о триггере в виде строки.
        /// </summary>
        public override String ToString()
        {
            return ExpectedResult.ToString();
        }
    }

    /// <summary>
    /// Представляет абстрактный класс для триггеров определенного вида.
    /// </summary>
    public abstract class NamedTrigger : Trigger
    {
        /// <summary>
        /// Имя триггера, который идентифицирует его вид, создается из типа
        /// и используется для ссылок внутри этого API.
        /// </summary>
        private readonly String name;

        /// <summary>
        /// Получает имя триггера, который идентифицирует его вид, создается из типа и
        /// используется для ссылок внутри этого API.
        /// </summary>
        public String Name
        {
            get { return name; }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="NamedTrigger"/> с заданными параметрами.
        /// </summary>
        /// <param name="name">Имя триггера.</param>
        /// <param name="parameterName">Имя параметра.</param>
        /// <param name="expectedResult">Результат по умолчанию для выполнения проверки данного триггера.</param>
        protected NamedTrigger(String name, String parameterName, Boolean expectedResult)
            : base(expectedResult)
        {
            // The caller supplies the parameter name, so the exception names the derived
            // constructor's argument.
            if (Object.ReferenceEquals(name, null))
                throw new ArgumentNullException(parameterName);
            KnowledgeRules.ValidateName(name);

            this.name = name;
        }
    }

    #region КОНКРЕТНЫЕ ТРИГГЕРЫ

    /// <summary>
    /// Представляет триггер, связанный с пользовательским триггером набора правил.
    /// </summary>
    public sealed class CustomTrigger : NamedTrigger
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CustomTrigger"/> с заданными параметрами.
        /// </summary>
        /// <param name="customTriggerName">Имя связанного пользовательского триггера.</param>
        /// <param name="expectedResult">Результат по умолчанию для выполнения проверки этого триггера.</param>
        public CustomTrigger(String customTriggerName, Boolean expectedResult = true)
            : base(customTriggerName, "customTriggerName", expectedResult)
        {
        }

        /// <summary>
        /// Выполняет указанную проверку из ответного утверждения этого знания.
        /// </summary>
        protected override Boolean getResult(ShellEnvironment environment)
        {
            // This assumes the named custom trigger exists in the current rule set. Validate
            // checks that, but only when Check has been run.
            return environment.RuleSet.CustomTriggers[Name].ResponseStatement();
        }

        /// <summary>
        /// Выполняет проверку ссылки на правило пользовательского триггера для данного триггера.
        /// </summary>
        protected override void validate(ShellEnvironment environment)
        {
            base.validate(environment);

            // An existence check against the selected rule set makes a missing custom trigger fail
            // when the knowledge is checked, not during execution.
            if (!environment.RuleSet.CustomTriggers.Contains(Name))
                throw new RalsavelShellException("UnknownTriggerKnowledge",
                    String.Format("Объявлен триггер, связанный с неизвестным пользовательским триггером \"{0}\".",
                    Name));
        }

        /// <summary>
        /// Выводит информацию о триггере в виде строки.
        /// </summary>
        public override String ToString()
        {
            // False triggers print with a leading "!", for example !CustomTriggers["x"], and true
            // ones without it.
            return String.Format("{0}CustomTriggers[\"{1}\"]", ExpectedResult ? String.Empty : "!",
                Name);
        }
    }

    #endregion КОНКРЕТНЫЕ ТРИГГЕРЫ
}
