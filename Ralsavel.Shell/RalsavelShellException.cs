/*
 * Defines the shell's typed exception. The string constants are the known type codes, and
 * GetMessage turns a code into its built-in Russian-language default message. The two constructors
 * without a message argument fetch their text from GetMessage, while the others take the caller's
 * message as given; every constructor passes the code and message on to RalsavelTypedException. A
 * code that matches no constant still builds an exception, but with an empty default message.
 */
using System;
using System.Runtime.Serialization;
using Ralsavel.Shell.GlobalContext;

namespace Ralsavel.Shell
{
	/// <summary>
	/// The protected SerializationInfo constructor below goes with this attribute so that a
	/// serialized instance can be rebuilt through the base class.
	/// </summary>
	[Serializable]
	public class RalsavelShellException : RalsavelTypedException
	{
		/// <summary>
		/// Each value is identical to its constant's name, so the code kept by the exception reads
		/// the same as the identifier. These must remain compile-time constants because GetMessage
		/// uses them as case labels, and two constants with the same value would make that switch
		/// fail to compile.
		/// </summary>
		public const string CannotRollbackDuringInit = "CannotRollbackDuringInit";
		public const string ConfidenceContextNotSelected = "ConfidenceContextNotSelected";
		public const string ConflictingSetRulesNotSelected = "ConflictingSetRulesNotSelected";
		public const string ConflictStrategyNotApplied = "ConflictStrategyNotApplied";
		/// <summary>
		/// Its message gives the usual cause: Environment.Steps.CurrentStep was read before the
		/// inference procedure was started.
		/// </summary>
		public const string CurrentStepNotExist = "CurrentStepNotExist";
		public const string ExecutionStateChangingFailed = "ExecutionStateChangingFailed";
		public const string GlobalsAlreadySet = "GlobalsAlreadySet";
		public const string GoalFailedInFind = "GoalFailedInFind";
		public const string InvalidInputVersionsCount = "InvalidInputVersionsCount";
		public const string InvalidIfStatementResult = "InvalidIfStatementResult";
		/// <summary>
		/// This code and the next two concern ManagerProcessor. Their messages describe an instance
		/// whose protected SetupTasks left Tasks unset, a type that is abstract, not derived from
		/// ManagerProcessor or lacking a default constructor, and a check key rejected by
		/// ManagerProcessToken.
		/// </summary>
		public const string InvalidManagerProcessorObject = "InvalidManagerProcessorObject";
		public const string InvalidManagerProcessorType = "InvalidManagerProcessorType";
		public const string InvalidManagerProcessTokenKey = "InvalidManagerProcessTokenKey";
		public const string InvalidMetadataValue = "InvalidMetadataValue";
		public const string InvalidObjectType = "InvalidObjectType";
		public const string InvalidOutputVersionsCount = "InvalidOutputVersionsCount";
		/// <summary>
		/// The two SetupRulesOrder codes cover different failures: InvalidRuleOrder means one rule
		/// was given no order, while InvalidSetupRulesOrderResult means the returned rulesOrder as
		/// a whole was incorrect.
		/// </summary>
		public const string InvalidRuleOrder = "InvalidRuleOrder";
		public const string InvalidRuleSetType = "InvalidRuleSetType";
		public const string InvalidSetupRulesOrderResult = "InvalidSetupRulesOrderResult";
		public const string InvalidTemplateString = "InvalidTemplateString";
		/// <summary>
		/// These three default messages do not name the variable type involved; the constructors
		/// with a message argument let a caller supply that detail.
		/// </summary>
		public const string InvalidTypeContract = "InvalidTypeContract";
		public const string InvalidTypeExplicitConversion = "InvalidTypeExplicitConversion";
		public const string InvalidTypeImplicitConversion = "InvalidTypeImplicitConversion";
		public const string InvalidVariableLink = "InvalidVariableLink";
		public const string InvalidVariableResultingType = "InvalidVariableResultingType";
		public const string KnowledgeExecution = "KnowledgeExecution";
		public const string KnowledgeMethodAccessFailed = "KnowledgeMethodAccessFailed";
		public const string KnowledgeMetadataReinit = "KnowledgeMetadataReinit";
		public const string ManagerProcessorTasksAlreadySet = "ManagerProcessorTasksAlreadySet";
		public const string MetadataAccessError = "MetadataAccessError";
		public const string MetadataNamespaceAlreadyExists = "MetadataNamespaceAlreadyExists";
		public const string MetaRulePriorityChangingFailed = "MetaRulePriorityChangingFailed";
		public const string MethodAccessProviderReinit = "MethodAccessProviderReinit";
		public const string RuleSetNotSelected = "RuleSetNotSelected";
		/// <summary>
		/// TransactionsForbidden is the general ban during expression evaluation. By its message,
		/// TransactionsForbiddenInFind still allows changing a variable and setting it as a goal
		/// inside Find.
		/// </summary>
		public const string TransactionsForbidden = "TransactionsForbidden";
		public const string TransactionsForbiddenInFind = "TransactionsForbiddenInFind";
		public const string UnknownKnowledgeDomain = "UnknownKnowledgeDomain";
		/// <summary>
		/// The three trigger codes say which link of a declared trigger is unknown: a user trigger,
		/// a knowledge domain or a variable.
		/// </summary>
		public const string UnknownTriggerKnowledge = "UnknownTriggerKnowledge";
		public const string UnknownTriggerKnowledgeDomain = "UnknownTriggerKnowledgeDomain";
		public const string UnknownTriggerVariable = "UnknownTriggerVariable";
		public const string VariableChangingFailedInFind = "VariableChangingFailedInFind";
		public const string VariableChangingForbiddenInCondition = "VariableChangingForbiddenInCondition";

		#region Constructors
		/// <summary>
		/// GetMessage runs while the base-constructor arguments are evaluated. A null code
		/// therefore throws ArgumentNullException before any base code runs, and an unrecognised
		/// code produces an exception whose message is empty.
		/// </summary>
		public RalsavelShellException(string exceptionType)
			: base(exceptionType, GetMessage(exceptionType))
		{ }

		/// <summary>
		/// Skips GetMessage entirely, so neither the null check nor the default text applies; the
		/// code is handed to the base unchanged.
		/// </summary>
		public RalsavelShellException(string exceptionType, string message)
			: base(exceptionType, message)
		{ }

		/// <summary>
		/// Uses the same lookup and null check as the one-argument constructor, and keeps the inner
		/// exception for the chain.
		/// </summary>
		public RalsavelShellException(string exceptionType, Exception innerException)
			: base(exceptionType, GetMessage(exceptionType), innerException)
		{ }

		public RalsavelShellException(string exceptionType, string message, Exception innerException)
			: base(exceptionType, message, innerException)
		{ }

		protected RalsavelShellException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// Matching uses the ordinal, case-sensitive comparison of a string switch. For example,
		/// "GoalFailedInFind" returns its message, while "goalfailedinfind" falls through to the
		/// default.
		/// </summary>
		public static string GetMessage(string exceptionType)
		{
			if (object.ReferenceEquals(exceptionType, null))
				throw new ArgumentNullException("exceptionType");

			switch (exceptionType)
			{
				case CannotRollbackDuringInit:
					return "Невозможно установить свойство RuleSet.ExecutionState = \"Rollback\" или \"RollbackNow\" в выражении инициализации.";
				case ConfidenceContextNotSelected:
					return "Контекст стратегий управления факторами уверенности не был выбран в классе ConfidenceStrategyContext.";
				case ConflictingSetRulesNotSelected:
					return "Невозможно добавить продукцию в список задержанных продукций, так как ни одна продукция не была извлечена из конфликтного набора.";
				case ConflictStrategyNotApplied:
					return "К конфликтному набору ConflictingSet не была применена стратегия IConflictStrategy.";
				case CurrentStepNotExist:
					return "Текущий шаг логического вывода, заданный свойством Environment.Steps.CurrentStep, не существует. Возможно процедура логического вывода не была запущена.";
				case ExecutionStateChangingFailed:
					return "Невозможно изменить свойство ExecutionState в данный момент.";
				case GlobalsAlreadySet:
					return "Глобальные контексты уже были установлены в рамках данного объекта ShellEnvironment.";
				case GoalFailedInFind:
					return "Невозможно установить в качестве цели переменную в процессе исполнения выражения Find для переменной.";
				case InvalidInputVersionsCount:
					return "Количество введенных версий для значений переменных задано неверно.";
				case InvalidIfStatementResult:
					return "Выражение If продукции вернуло неверный результат.";
				case InvalidManagerProcessorObject:
					return "Создан неверный экземпляр объекта ManagerProcessor. Возможно защищенный метод SetupTasks не установил свойство Tasks.";
				case InvalidManagerProcessorType:
					return "Задан неверный тип объекта ManagerProcessor. Возможно он абстрактный, не наследуется от ManagerProcessor или не имеет конструктора по умолчанию.";
				case InvalidManagerProcessTokenKey:
					return "Объекту ManagerProcessToken передан неверный ключ для проверки. Возможно произведена попытка нарушить безопасность.";
				case InvalidMetadataValue:
					return "Значение метаданных было задано неверно.";
				case InvalidObjectType:
					return "Объект имеет неверный тип.";
				case InvalidOutputVersionsCount:
					return "Количество выводимых версий для значений переменных задано неверно.";
				case InvalidRuleOrder:
					return "Процедура SetupRulesOrder не указала порядок для одной из продукций.";
				case InvalidRuleSetType:
					return "Невозможно создать набор продукций заданного типа.";
				case InvalidSetupRulesOrderResult:
					return "Процедура SetupRulesOrder вернула некорректный порядок продукций rulesOrder.";
				case InvalidTemplateString:
					return "Строка не может быть задана в качестве шаблона.";
				case InvalidTypeContract:
					return "Тип переменной не поддерживает контракт";
				case InvalidTypeExplicitConversion:
					return "Невозможно явно преобразовать тип переменной";
				case InvalidTypeImplicitConversion:
					return "Невозможно неявно преобразовать тип переменной";
				case InvalidVariableLink:
					return "Переменная не найдена в списке переменных набора продукций.";
				case InvalidVariableResultingType:
					return "Возвращаемый операцией тип resultingType был неверно установлен. Это ошибка в методах типа-наследника VariableType.";
				case KnowledgeExecution:
					return "Вызываемая функция недоступна в режиме исполнения знаний.";
				case KnowledgeMethodAccessFailed:
					return "Не выдано разрешения на исполнение метода.";
				case KnowledgeMetadataReinit:
					return "Метаданные уже были установлены для данного объекта.";
				case ManagerProcessorTasksAlreadySet:
					return "Коллекция задач Tasks уже была установлена для объекта ManagerProcessor.";
				case MetadataAccessError:
					return "Ошибка доступа при обращении к метаданным.";
				case MetadataNamespaceAlreadyExists:
					return "Пространство имен метаданных уже создано.";
				case MetaRulePriorityChangingFailed:
					return "Метапродукция не может изменить приоритет текущей продукции.";
				case MethodAccessProviderReinit:
					return "Поставщик разрешений для доступа к методам уже инициализирован.";
				case RuleSetNotSelected:
					return "Текущий набор продукций, определяемый свойством RuleSet для объекта ShellEnvironment, не был задан.";
				case TransactionsForbidden:
					return "Запрещено выполнение транзакций в процессе исполнения выражения.";
				case TransactionsForbiddenInFind:
					return "Запрещено выполнение любых транзакций, кроме изменения переменной и установления ее в качестве цели, в процессе исполнения выражения Find";
				case UnknownKnowledgeDomain:
					return "Невозможно найти предметную область в текущем наборе продукций.";
				case UnknownTriggerKnowledge:
					return "Объявлен триггер, связанный с неизвестным пользовательским триггером.";
				case UnknownTriggerKnowledgeDomain:
					return "Объявлен триггер, связанный с неизвестной предметной областью.";
				case UnknownTriggerVariable:
					return "Объявлен триггер, связанный с неизвестной переменной.";
				case VariableChangingFailedInFind:
					return "Невозможно изменить переменную в процессе исполнения выражения Find для переменной.";
				case VariableChangingForbiddenInCondition:
					return "Невозможно изменить значение переменной во время исполнения условного выражения.";
				// Unknown codes yield an empty string rather than null or an exception, so a
				// lookup with any non-null code returns normally.
				default:
					return string.Empty;
			}
		}
		#endregion Methods
	}
}
