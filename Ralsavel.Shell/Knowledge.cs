using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

using Ralsavel;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Metadata;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.Transactions;
using Ralsavel.Shell.GlobalContext;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Представляет информацию и выполняемое знание в <see cref="ShellEnvironment">окружении оболочки</see>.
    /// </summary>
    public abstract class Knowledge : IConsoleMethods
    {
        #region ПОЛЯ

        /// <summary>
        /// Информация оболочки для этого объекта знания.
        /// </summary>
        private readonly KnowledgeMetadataInfoProvider shellInfoProvider;

        /// <summary>
        /// Количество первых транзакций, произошедших во время выполнения знания
        /// и не зарегистрированных в <see cref="Environment">окружении</see> 
        /// в качестве стандартных действий.
        /// </summary>
        private int transactionsCount;

        /// <summary>
        /// Логическое значение, определяющее, были ли установлены метаданные для этого объекта знания.
        /// </summary>
        private bool isMetadataSet;

        /// <summary>
        /// Метаданные, которые еще не были установлены для данного объекта знания.
        /// </summary>
        private ShellMetadata settingMetadata;

        /// <summary>
        /// Поставщик доступа к методам текущего объекта.
        /// </summary>
        private KnowledgeMethodAccessProvider methodAccessProvider;

        #endregion ПОЛЯ
        #region НЕПОСРЕДСТВЕННО ЗНАНИЯ

        /// <summary>
        /// Логическое значение, определяющее,
        /// было ли игнорировано выполнение знания.
        /// </summary>
        internal Boolean IsIgnoringKnowledgeExecution
        {
            get;
            private set;
        }

        /// <summary>
        /// Игнорирует выполнение знания и выполняет указанный метод.
        /// </summary>
        internal void IgnoreKnowledgeExecution(Action action)
        {
            // A null action is rejected before the flag is touched, so a bad argument never leaves
            // the flag changed.
            if (Object.ReferenceEquals(action, null))
                throw new ArgumentNullException("action");

            // The previous value is saved and put back rather than reset to false. Nested calls
            // therefore keep the flag set until the outermost call returns.
            var oldValue = IsIgnoringKnowledgeExecution;
            IsIgnoringKnowledgeExecution = true;
            // The finally block restores the flag even when the action throws. Without it, one
            // exception would leave this object ignoring knowledge execution for good.
            try
            {
                action();
            }
            finally
            {
                IsIgnoringKnowledgeExecution = oldValue;
            }
        }

        #endregion НЕПОСРЕДСТВЕННО ЗНАНИЯ
        #region ВНУТРЕННИЕ МЕТОДЫ

        /// <summary>
        /// Выполняет проверку объекта базы знаний.
        /// </summary>
        internal virtual void Check()
        {
        }

        #endregion ВНУТРЕННИЕ МЕТОДЫ
        #region ИНФОРМАЦИЯ

        /// <summary>
        /// Название знания.
        /// </summary>
        public String Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Описание знания.
        /// </summary>
        public String Description
        {
            get;
            private set;
        }

        /// <summary>
        /// Окружение выполнения данного знания.
        /// </summary>
        public ShellEnvironment Environment
        {
            get;
            private set;
        }

        /// <summary>
        /// Текущий набор правил, в котором могут использоваться переменные и правила.
        /// </summary>
        public RuleSet RuleSet
        {
            // This reads the environment on every call, so it always reflects the rule set
            // currently selected there. It may be null when no rule set is selected;
            // IsKnown(String) checks for that case.
            get { return Environment.RuleSet; }
        }

        #endregion ИНФОРМАЦИЯ
        #region МЕТАДАННЫЕ

        /// <summary>
        /// Срабатывает при сбросе метаданных.
        /// </summary>
        private EventHandler metadataResetHandler;

        /// <summary>
        /// Метаданные объекта знания.
        /// </summary>
        public ShellMetadata Metadata
        {
            get;
            private set;
        }

        /// <summary>
        /// Число, определяющее, сколько значений оболочки может быть поставлено 
        /// в очередь этого объекта, прежде чем она автоматически сбросит их.
        /// </summary>
        public Int32 ShellValuesLimit
        {
            // The limit is stored in the shell info provider, not in this object. Other holders of
            // the same provider see a change to it.
            get { return shellInfoProvider.ValuesLimit; }
            set { shellInfoProvider.ValuesLimit = value; }
        }

        /// <summary>
        /// Первое событие, возникающее для сброса метаданных.
        /// </summary>
        protected event EventHandler MetadataResetHandler
        {
            add
            {
                // The add accessor uses a compare-and-swap loop instead of a lock.
                // Delegate.Combine builds a new delegate each time, and the exchange succeeds only
                // if no other thread replaced the field in between. Otherwise it retries with the
                // fresh value, so concurrent subscriptions are never lost.
                EventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = metadataResetHandler;
                    newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                }
                // CompareExchange returns the value the field held before the exchange. A
                // reference different from oldHandler means another thread got in first, so the
                // combine is repeated.
                while (!Object.ReferenceEquals(Interlocked.CompareExchange(ref metadataResetHandler, newHandler, oldHandler),
                    oldHandler));
            }

            remove
            {
                // The remove accessor mirrors add. Delegate.Remove on a handler that is not
                // subscribed returns the same list, so the loop still ends after one successful
                // exchange.
                EventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = metadataResetHandler;
                    newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                }
                while (!Object.ReferenceEquals(Interlocked.CompareExchange(ref metadataResetHandler, newHandler, oldHandler),
                    oldHandler));
            }
        }

        /// <summary>
        /// Завершает процесс установки метаданных.
        /// </summary>
        protected void FinishMetadataSetup()
        {
            // Metadata can be finished only once per object. A second call, whether from the
            // constructor or an explicit delayed call, throws.
            if (isMetadataSet)
                throw new RalsavelShellException("KnowledgeMetadataReinit",
                    String.Format("Метаданные уже были установлены для данного объекта {0}.", GetType().Name));

            // Pending metadata is merged into Metadata here, not in the constructor. This lets a
            // delayed-setup subclass finish its own construction first. A null pending value
            // simply skips the merge.
            if (!Object.ReferenceEquals(settingMetadata, null))
            {
                this.Metadata.Include(settingMetadata);
                // The pending reference is dropped once it has been merged, so the same metadata
                // cannot be included twice.
                settingMetadata = null;
            }

            // The flag is set even when no metadata was pending. A later call still counts as a
            // repeat.
            isMetadataSet = true;
        }

        #endregion МЕТАДАННЫЕ
        #region ПРОВЕРКА И ИЗМЕНЕНИЕ ВЫПОЛНЕНИЯ ЗНАНИЯ И ПРАВИЛА

        /// <summary>
        /// Сбрасывает кешированные метаданные для выполнения текущего знания.
        /// </summary>
        [KnowledgeExecutionProhibited]
        public void ResetMetadata()
        {
            // This is prohibited while knowledge is executing, so the check runs before any
            // handler is invoked.
            CheckKnowledgeExecution();
            // The handler field is read directly and can be null when no one has subscribed. In
            // that case the reset does nothing.
            if (!Object.ReferenceEquals(metadataResetHandler, null))
                metadataResetHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Выполняет проверку <see cref="KnowledgeExecutionProhibitedAttribute"/>.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected void CheckKnowledgeExecution()
        {
            Environment.CheckKnowledgeExecution();
        }

        /// <summary>
        /// Игнорирует фиксированные транзакции для обработки в правилах.
        /// Подразумевается, что выполняемое знание уже выполнило обработку этих транзакций.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected void SetTransactionsPoint()
        {
            CheckKnowledgeExecution();

            // The transaction point is taken from the current step, so one must exist.
            Step currentStep = Environment.CurrentStep;
            if (Object.ReferenceEquals(currentStep, null))
                throw new RalsavelShellException("CurrentStepNotExist");

            // This records how many transactions the step already holds. Later calls treat only
            // the difference from this mark as the newest ones. For example, if the mark is 4 and
            // the step later holds 7, the last 3 are counted.
            transactionsCount = currentStep.Transactions.Count;
        }

        /// <summary>
        /// Игнорирует фиксированные транзакции.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected void IgnoreFixedTransactions()
        {
            // The counting side effect updates LastTransactionsCount, and the mark is then moved
            // to the current end. The returned stack is discarded.
            fixedTransactionsHelper();
            SetTransactionsPoint();
        }

        /// <summary>
        /// Очищает фиксированные транзакции.
        /// </summary>
        [KnowledgeExecutionProhibited]
        private TransactionStack fixedTransactionsHelper()
        {
            CheckKnowledgeExecution();

            Step currentStep = Environment.CurrentStep;
            if (Object.ReferenceEquals(currentStep, null))
                throw new RalsavelShellException("CurrentStepNotExist");

            // This is the live transaction collection of the current step. Counts are taken from
            // it at the moment of the call.
            var transactions = currentStep.Transactions;
            int count = transactions.Count;

            // The count is clamped at zero. If the step now holds fewer transactions than the
            // recorded mark (for example 2 against a mark of 5), the result is 0, not a negative
            // number that Take could not use meaningfully.
            int lastTransactionsCount = Math.Max(0, count - transactionsCount);
            // Callers read the newest transactions through this property, so it has to be set
            // before GetFixedTransactions uses it.
            LastTransactionsCount = lastTransactionsCount;

            return transactions;
        }

        /// <summary>
        /// Получает последовательность фиксированных транзакций.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected IEnumerable<ITransaction> GetFixedTransactions()
        {
            // The helper call also refreshes LastTransactionsCount, which is read on the next
            // line. The two lines must stay in this order.
            TransactionStack transactions = fixedTransactionsHelper();
            int lastTransactionsCount = LastTransactionsCount;

            // A zero count returns a shared empty array instead of a Take over the live
            // collection.
            if (lastTransactionsCount == 0)
                return emptyTransactions;

            // Take is deferred, so the result is read from the transaction stack when it is
            // enumerated, not when this method returns. Enumerate it before the stack changes if a
            // stable snapshot is needed.
            return transactions.Take(lastTransactionsCount);
        }

        /// <summary>
        /// Получает количество последних произошедших внутренних транзакций.
        /// </summary>
        protected Int32 LastTransactionsCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Выполняет терминальное изменение окружения оболочки.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected void ExecuteTerminalStatement(ShellEnvironmentAction statement)
        {
            CheckKnowledgeExecution();

            if (Object.ReferenceEquals(statement, null))
                throw new ArgumentNullException("statement");

            // The point is marked before the statement runs. Afterwards, the fixed transactions
            // are exactly those the statement produced.
            SetTransactionsPoint();

            // The statement runs in the environment under these named modes. The domain links are
            // collected only after it returns, from the transactions it added.
            Environment.ExecuteInMode(statement, "KnowledgeExecution", "SetupGlobals",
                "AllowExecutionStateChanging");
            // This must follow ExecuteInMode. Called earlier, it would see none of the statement's
            // transactions.
            AddVariableDomainsFromFixedTransactions();
        }

        /// <summary>
        /// Проверяет транзакции на корректность их обработки.
        /// Если транзакции обнаружены, будет выброшено исключение <see cref="RalsavelShellException"/>.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected void CheckTransactions(String statementName)
        {
            CheckKnowledgeExecution();

            if (Object.ReferenceEquals(statementName, null))
                throw new ArgumentNullException("statementName");

            // Any transaction recorded since the last SetTransactionsPoint makes the named
            // statement fail. The caller must set the point before running the statement.
            IEnumerable<ITransaction> requestedTransactions = GetFixedTransactions();
            if (requestedTransactions.Any())
                throw new RalsavelShellException("TransactionsForbidden",
                    String.Format("Запрещено выполнение транзакций в процессе исполнения выражения {0}.",
                    statementName));
        }

        /// <summary>
        /// Поставщик доступа к методам текущего объекта.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected KnowledgeMethodAccessProvider MethodAccessProvider
        {
            get { return methodAccessProvider; }
            set
            {
                // The provider can be assigned only once; any later assignment throws. Null can be
                // assigned and leaves the slot open.
                if (!Object.ReferenceEquals(methodAccessProvider, null))
                    throw new RalsavelShellException("MethodAccessProviderReinit");

                methodAccessProvider = value;
            }
        }

        /// <summary>
        /// Выполняет проверку доступа к методам текущего объекта.
        /// </summary>
        protected void CheckMethodAccess()
        {
            // This throws a NullReferenceException if no provider has been assigned yet.
            MethodAccessProvider.Check();
        }

        #endregion ПРОВЕРКА И ИЗМЕНЕНИЕ ВЫПОЛНЕНИЯ ЗНАНИЯ И ПРАВИЛА
        #region СВЯЗИ С ПРЕДМЕТНЫМИ ОБЛАСТЯМИ

        /// <summary>
        /// Получает список связей с предметными областями переменных,
        /// присутствующих сейчас в транзакциях обработки знания (но не ранее обработки)
        /// с оболочкой.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected IEnumerable<KnowledgeDomainLink> GetVariableDomainsFromFixedTransactions()
        {
            CheckKnowledgeExecution();

            // Both branches apply the same filter. Only the parallel branch may yield links in an
            // order that differs between runs.
            if (!Environment.UseSingleThreading)
            {
                // Only variable transactions that move a value from unknown (or absent) to known
                // are kept. Re-assigning an already known value adds no domain links.
                return GetFixedTransactions().AsParallel().OfType<VariableTransaction>()
                .Where(variableTransaction => (Object.ReferenceEquals(variableTransaction.PreviousValue, null) || !variableTransaction.PreviousValue.IsKnown()) && variableTransaction.NewValue.IsKnown())
                .Select(variableTransaction => variableTransaction.Variable)
                .SelectMany(variable => variable.KnowledgeDomainLinks);
            }
            else
            {
                return GetFixedTransactions().OfType<VariableTransaction>()
                .Where(variableTransaction => (Object.ReferenceEquals(variableTransaction.PreviousValue, null) || !variableTransaction.PreviousValue.IsKnown()) && variableTransaction.NewValue.IsKnown())
                .Select(variableTransaction => variableTransaction.Variable)
                .SelectMany(variable => variable.KnowledgeDomainLinks);
            }
        }

        /// <summary>
        /// Добавляет не имеющиеся связи с предметными областями,
        /// связанными с переменными, присутствующими сейчас в транзакциях 
        /// обработки знания (но не ранее обработки), с оболочкой.
        /// </summary>
        [KnowledgeExecutionProhibited]
        protected void AddVariableDomainsFromFixedTransactions()
        {
            // ToArray forces the deferred query, including the parallel one, once. The links are
            // then fixed before they are added to the environment.
            KnowledgeDomainLink[] variableDomains = GetVariableDomainsFromFixedTransactions().ToArray();

            // The collection is left untouched when nothing became known.
            if (variableDomains.Length > 0)
                Environment.CurrentKnowledgeDomains.AddRange(variableDomains);
        }

        #endregion СВЯЗИ С ПРЕДМЕТНЫМИ ОБЛАСТЯМИ
        #region МЕТОДЫ ДЛЯ ВЫПОЛНЕНИЯ ЗНАНИЯ

        /// <summary>
        /// Пустая последовательность транзакций.
        /// </summary>
        private static readonly IEnumerable<ITransaction> emptyTransactions = new ITransaction[] { };

        #region ПРИСВАИВАНИЕ

        #region ОДИНОЧНОЕ ЗНАЧЕНИЕ

        /// <summary>
        /// Создает объект <see cref="VariableIntegerValue"/> с заданными параметрами.
        /// </summary>
        /// <param name="confidenceFactor">Коэффициент достоверности значения.</param>
        protected static VariableConfidenceValue CF(Int64 value, ConfidenceFactor confidenceFactor)
        {
            // Every CF overload returns the base type VariableConfidenceValue, so callers can mix
            // value kinds in one Group call.
            return new VariableIntegerValue(value, confidenceFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableIntegerValue"/> 
        /// с <see cref="GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor">максимальным коэффициентом достоверности</see>.
        /// </summary>
        protected static VariableConfidenceValue CF(Int64 value)
        {
            // Omitting the factor means full confidence, taken from the global context at call
            // time, not from this object's environment.
            return CF(value, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableRealValue"/> с заданными параметрами.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="confidenceFactor">Коэффициент достоверности значения.</param>
        protected static VariableConfidenceValue CF(Double value, ConfidenceFactor confidenceFactor)
        {
            return new VariableRealValue(value, confidenceFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableRealValue"/> 
        /// с <see cref="GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor">максимальным коэффициентом достоверности</see>.
        /// </summary>
        protected static VariableConfidenceValue CF(Double value)
        {
            return CF(value, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableBooleanValue"/> с заданными параметрами.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="confidenceFactor">Коэффициент достоверности значения.</param>
        protected static VariableConfidenceValue CF(Boolean value, ConfidenceFactor confidenceFactor)
        {
            return new VariableBooleanValue(value, confidenceFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableBooleanValue"/> 
        /// с <see cref="GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor">максимальным коэффициентом достоверности</see>.
        /// </summary>
        protected static VariableConfidenceValue CF(Boolean value)
        {
            return CF(value, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableStringValue"/> с заданными параметрами.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="confidenceFactor">Коэффициент достоверности значения.</param>
        protected static VariableConfidenceValue CF(String value, ConfidenceFactor confidenceFactor)
        {
            return new VariableStringValue(value, confidenceFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableStringValue"/> 
        /// с <see cref="GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor">максимальным коэффициентом достоверности</see>.
        /// </summary>
        protected static VariableConfidenceValue CF(String value)
        {
            return CF(value, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableDecimalValue"/> с заданными параметрами.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="confidenceFactor">Коэффициент достоверности значения.</param>
        protected static VariableConfidenceValue CF(Decimal value, ConfidenceFactor confidenceFactor)
        {
            return new VariableDecimalValue(value, confidenceFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableDecimalValue"/> 
        /// с <see cref="GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor">максимальным коэффициентом достоверности</see>.
        /// </summary>
        protected static VariableConfidenceValue CF(Decimal value)
        {
            return CF(value, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableDateTimeValue"/> с заданными параметрами.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="confidenceFactor">Коэффициент достоверности значения.</param>
        protected static VariableConfidenceValue CF(DateTime value, ConfidenceFactor confidenceFactor)
        {
            return new VariableDateTimeValue(value, confidenceFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableDateTimeValue"/> 
        /// с <see cref="GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor">максимальным коэффициентом достоверности</see>.
        /// </summary>
        protected static VariableConfidenceValue CF(DateTime value)
        {
            return CF(value, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableTimeSpanValue"/> с заданными параметрами.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="confidenceFactor">Коэффициент достоверности значения.</param>
        protected static VariableConfidenceValue CF(TimeSpan value, ConfidenceFactor confidenceFactor)
        {
            return new VariableTimeSpanValue(value, confidenceFactor);
        }

        /// <summary>
        /// Создает объект <see cref="VariableTimeSpanValue"/> 
        /// с <see cref="GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor">максимальным коэффициентом достоверности</see>.
        /// </summary>
        protected static VariableConfidenceValue CF(TimeSpan value)
        {
            return CF(value, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Преобразует объект <see cref="VariableValue"/> к объекту <see cref="VariableCustomValue"/>.
        /// </summary>
        protected static VariableConfidenceValue CF(VariableValue value)
        {
            // The cast goes through VariableCustomValue, so it relies on that type's conversion
            // from VariableValue. A value that conversion cannot handle fails here.
            return (VariableConfidenceValue)(VariableCustomValue)value;
        }

        #endregion ОДИНОЧНОЕ ЗНАЧЕНИЕ
        #region ГРУППА ЗНАЧЕНИЙ

        /// <summary>
        /// Создает новое значение <see cref="VariableValue"/> из набора значений указанного типа.
        /// </summary>
        /// <param name="variableType">Тип значений для создаваемого значения.</param>
        /// <param name="values">Набор значений для группировки.</param>
        protected static VariableValue Group(VariableType variableType, params VariableCustomValue[] values)
        {
			if (Object.ReferenceEquals(variableType, null))
                throw new ArgumentNullException("variableType");
            if (Object.ReferenceEquals(values, null))
                throw new ArgumentNullException("values");

            // An empty values array is accepted here and gives a group with no versions. Only
            // GroupAuto requires at least one value.
            return group(variableType, values);
        }

        /// <summary>
        /// Создает новое значение <see cref="VariableValue"/> из набора значений указанного типа.
        /// </summary>
        /// <param name="variableType">Имя типа значений для создаваемого значения.</param>
        /// <param name="values">Набор значений для группировки.</param>
        protected static VariableValue Group(String variableType, params VariableCustomValue[] values)
        {
			if (Object.ReferenceEquals(variableType, null))
                throw new ArgumentNullException("variableType");
            // The type name is resolved in the current thread-safe global type collection. A name
            // it does not know fails during that lookup, before any grouping.
            return Group(GlobalThreadSafeContext<VariableTypeCollection, VariableTypeGlobalCollection>.CurrentContext[variableType], values);
        }

        /// <summary>
        /// Создает новое значение <see cref="VariableValue"/> из набора значений 
        /// с типом этих значений, указанных в качестве первого из них.
        /// </summary>
        /// <param name="values">Набор значений для группировки.</param>
        protected static VariableValue GroupAuto(params VariableCustomValue[] values)
        {
			if (Object.ReferenceEquals(values, null))
                throw new ArgumentNullException("values");
            // The first value supplies the type, so at least one value is required.
            if (values.Length == 0)
                throw new ArgumentException("Методу Knowledge.GroupAuto не было передано ни одного значения VariableCustomValue.", 
                    "values");

            // Only values[0] decides the type. Later values of another type are not checked here.
            return group(values[0].GetVariableType(), values);
        }

        private static VariableValue group(VariableType variableType, VariableCustomValue[] values)
        {
            // Each custom value becomes one version that keeps its own confidence factor. Select
            // is deferred, so the VariableValue constructor decides when the values are read.
            return new VariableValue(variableType, values.Select(customValue =>
                new VariableVersion(customValue.GetValue(), customValue.GetConfidenceFactor())));
        }

        #endregion ГРУППА ЗНАЧЕНИЙ
        #endregion ПРИСВАИВАНИЕ
        #region ИЗВЕСТНОСТЬ, ОПРЕДЕЛЕННОСТЬ И ИСТИННОСТЬ

        /// <summary>
        /// Определяет, является ли указанное значение известным (т.е. определенным).
        /// </summary>
        public static Boolean IsKnown(VariableValue value)
        {
            // A null value counts as unknown here and returns false.
            if (Object.ReferenceEquals(value, null))
                return false;

            return value.IsKnown();
        }

        #region КОЭФФИЦИЕНТ ДОСТОВЕРНОСТИ

        /// <summary>
        /// Проверяет и возвращает корректность указанного значения параметра
        /// <see cref="VariableValue.ConfidenceFactor"/> 
        /// для создаваемого объекта <see cref="VariableValue"/>.
        /// <see cref="ConfidenceFactor"/> заменяется на другой объект <see cref="ConfidenceFactor"/>, 
        /// если его значение превышает <see cref="ConfidenceFactorGlobalContext.FullPrecisionFactor"/> текущего контекста.
        /// </summary>
        public static ConfidenceFactor GetValidConfidenceFactor(ConfidenceFactor confidenceFactor)
        {
            // This overload caps the factor at the global full-precision factor. The overload
            // taking a Knowledge caps it at that knowledge's environment instead.
            return getValidConfidenceFactor(confidenceFactor, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Проверяет и возвращает корректность указанного значения параметра
        /// <see cref="VariableValue.ConfidenceFactor"/> 
        /// для создаваемого объекта <see cref="VariableValue"/>.
        /// <see cref="ConfidenceFactor"/> заменяется на другой объект <see cref="ConfidenceFactor"/>, 
        /// если его значение превышает <see cref="ShellEnvironment.FullPrecisionFactor"/> текущего окружения.
        /// </summary>
        public static ConfidenceFactor GetValidConfidenceFactor(Knowledge knowledge, ConfidenceFactor confidenceFactor)
        {
			if (Object.ReferenceEquals(knowledge, null))
                throw new ArgumentNullException("knowledge");

            return getValidConfidenceFactor(confidenceFactor, knowledge.FullPrecisionFactor);
        }

        private static ConfidenceFactor getValidConfidenceFactor(ConfidenceFactor confidenceFactor, 
            ConfidenceFactor fullPrecisionFactor)
        {
            return ConfidenceFactor.GetValidConfidenceFactor(confidenceFactor, fullPrecisionFactor);
        }

        /// <summary>
        /// Полная точность <see cref="ConfidenceFactor"/>.
        /// </summary>
        public ConfidenceFactor FullPrecisionFactor
        {
            get
            {
                // This is read from the environment each time, so it follows that environment and
                // can differ from the global context value.
                return Environment.FullPrecisionFactor;
            }
        }

        #endregion КОЭФФИЦИЕНТ ДОСТОВЕРНОСТИ
        #region ИСТИННОСТЬ

        /// <summary>
        /// Выполняет логическую операцию "И" для указанных значений.
        /// </summary>
        protected static Boolean And(VariableValue value1, VariableValue value2)
        {
            // Both operators return a plain Boolean, so the operands' confidence factors do not
            // appear in the result.
            return VariableValue.And(value1, value2);
        }

        /// <summary>
        /// Выполняет логическую операцию "ИЛИ" для указанных значений.
        /// </summary>
        protected static Boolean Or(VariableValue value1, VariableValue value2)
        {
            return VariableValue.Or(value1, value2);
        }

        #endregion ИСТИННОСТЬ
        #endregion ИЗВЕСТНОСТЬ, ОПРЕДЕЛЕННОСТЬ И ИСТИННОСТЬ
        #endregion МЕТОДЫ ДЛЯ ВЫПОЛНЕНИЯ ЗНАНИЯ
        #region ОБЪЕКТ ЗНАНИЯ

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Knowledge"/> с заданными параметрами.
        /// </summary>
        /// <param name="name">Имя объекта знания.</param>
        /// <param name="description">Описание объекта знания.</param>
        /// <param name="environment">Окружение выполнения данного объекта знания.</param>
        /// <param name="metadata">Метаданные для объекта знания.</param>
        /// <param name="isMetadataSetupDelayed">Логическое значение, определяющее, 
        /// будет ли произведен единственный вызов метода 
        /// установки метаданных <see cref="FinishMetadataSetup()"/>. 
        /// Если устанавливается <see langword="true"/>, 
        /// то метаданные для такого знания не установятся после завершения выполнения конструктора,
        /// и это должен будет сделать явный вызов <see cref="FinishMetadataSetup()"/>.</param>
        protected Knowledge(String name, String description, ShellEnvironment environment, ShellMetadata metadata, 
            Boolean isMetadataSetupDelayed = false)
        {
            // The name is checked for null before ValidateName, so a null name always gives
            // ArgumentNullException and never a rule error.
            if (Object.ReferenceEquals(name, null))
                throw new ArgumentNullException("name");
            KnowledgeRules.ValidateName(name);
            if (Object.ReferenceEquals(description, null))
                throw new ArgumentNullException("description");
            if (Object.ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");

            IsIgnoringKnowledgeExecution = false;

            Environment = environment;
            Name = name;
            Description = description;

            // Metadata starts empty with only the "Shell" namespace. Caller-supplied metadata is
            // merged later by FinishMetadataSetup.
            Metadata = new ShellMetadata(null, null, null);
            // The shell namespace provider is created in WriteOnly mode under the
            // "KnowledgeExecution" name. ShellValuesLimit reads and writes through this provider.
            shellInfoProvider = new KnowledgeMetadataInfoProvider(environment, this, MetadataAccessInhibitType.WriteOnly,
                "KnowledgeExecution");
            Metadata.AddNamespace("Shell", shellInfoProvider);

            // The metadata is kept as pending even when setup is delayed. A subclass that delays
            // must call FinishMetadataSetup itself, or the metadata is never merged.
            settingMetadata = metadata;
            if (!isMetadataSetupDelayed)
                FinishMetadataSetup();
        }

        #endregion ОБЪЕКТ ЗНАНИЯ
        #region КОНСОЛЬНЫЕ МЕТОДЫ И СВОЙСТВА

        /// <summary>
        /// Проверяет, известно ли значение переменной с указанным именем.
        /// </summary>
        public Boolean IsKnown(String name)
        {
            if (Object.ReferenceEquals(name, null))
                throw new ArgumentNullException("name");

            RuleSet ruleSet = Environment.RuleSet;
            if (Object.ReferenceEquals(ruleSet, null))
                throw new RalsavelShellException("RuleSetNotSelected");

            // The variable is looked up by name in the currently selected rule set. Whatever the
            // indexer does for an unknown name happens before the known-check.
            return IsKnown(ruleSet.Variables[name].Value);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде 
        /// строки предоставленный объект со стандартными параметрами.
        /// </summary>
        public void Print(String message = null, params Object[] arg)
        {
            Environment.Print(message, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки объект и символ конца строки с стандартными параметрами.
        /// </summary>
        public void PrintLine(String message = null, params Object[] arg)
        {
            Environment.PrintLine(message, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде 
        /// строки предоставленный объект как сообщение об ошибке с стандартными параметрами.
        /// </summary>
        public void Error(String message = null, params Object[] arg)
        {
            Environment.Error(message, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде 
        /// строки указанное сообщение и представление переданного значения со стандартными параметрами.
        /// </summary>
        public void PrintValue(String message, VariableValue value, params Object[] arg)
        {
            Environment.PrintValue(message, value, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки указанное сообщение и
        /// представление переданного значения и символ конца строки со стандартными параметрами.
        /// </summary>
        public void PrintValueLine(String message, VariableValue value, params Object[] arg)
        {
            Environment.PrintValueLine(message, value, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде 
        /// строки указанное сообщение и представление переданного значения, 
        /// как сообщение об ошибке со стандартными параметрами.
        /// </summary>
        public void ErrorValue(String message, VariableValue value, params Object[] arg)
        {
            Environment.ErrorValue(message, value, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки предоставленный объект с стандартными параметрами.
        /// </summary>
        public void Print(Object arg)
        {
            Environment.Print(arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки объект и символ конца строки с стандартными параметрами.
        /// </summary>
        public void PrintLine(Object arg)
        {
            Environment.PrintLine(arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки предоставленный объект как сообщение об ошибке 
        /// с стандартными параметрами.
        /// </summary>
        public void Error(Object arg)
        {
            Environment.Error(arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки представление переданного значения со стандартными параметрами.
        /// </summary>
        public void PrintValue(VariableValue value)
        {
            Environment.PrintValue(value);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки представление 
        /// переданного значения и символ конца строки со стандартными параметрами.
        /// </summary>
        public void PrintValueLine(VariableValue value)
        {
            Environment.PrintValueLine(value);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки представление переданного значения
        /// как сообщение об ошибке со стандартными параметрами.
        /// </summary>
        public void ErrorValue(VariableValue value)
        {
            Environment.ErrorValue(value);
        }

        /// <summary>
        /// Считывает с устройства ввода оболочки значение указанного типа.
        /// </summary>
        public VariableValue Input(VariableType variableType, String message = null, params Object[] arg)
        {
            return Environment.Input(variableType, message, arg);
        }

        /// <summary>
        /// Считывает с устройства ввода оболочки значение указанного типа.
        /// </summary>
        public VariableValue Input(String variableType, String message = null, params Object[] arg)
        {
            return Environment.Input(variableType, message, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде 
        /// строки предоставленный объект с указанными параметрами.
        /// </summary>
        public void Print(ConsoleOptions options, String message = null, params Object[] arg)
        {
            Environment.Print(options, message, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки объект и символ конца строки с указанными параметрами.
        /// </summary>
        public void PrintLine(ConsoleOptions options, String message = null, params Object[] arg)
        {
            Environment.PrintLine(options, message, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде 
        /// строки предоставленный объект как сообщение об ошибке с указанными параметрами.
        /// </summary>
        public void Error(ConsoleOptions options, String message = null, params Object[] arg)
        {
            Environment.Error(options, message, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде 
        /// строки указанное сообщение и представление переданного значения с указанными параметрами.
        /// </summary>
        public void PrintValue(ConsoleOptions options, String message, VariableValue value, params Object[] arg)
        {
            Environment.PrintValue(options, message, value, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки указанное сообщение и 
        /// представление переданного значения и символ конца строки с указанными параметрами.
        /// </summary>
        public void PrintValueLine(ConsoleOptions options, String message, VariableValue value, params Object[] arg)
        {
            Environment.PrintValueLine(options, message, value, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде 
        /// строки указанное сообщение и представление переданного значения, 
        /// как сообщение об ошибке с указанными параметрами.
        /// </summary>
        public void ErrorValue(ConsoleOptions options, String message, VariableValue value, params Object[] arg)
        {
            Environment.ErrorValue(options, message, value, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки предоставленный объект с указанными параметрами.
        /// </summary>
        public void Print(ConsoleOptions options, Object arg)
        {
            Environment.Print(options, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки объект и символ конца строки с указанными параметрами.
        /// </summary>
        public void PrintLine(ConsoleOptions options, Object arg)
        {
            Environment.PrintLine(options, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки предоставленный объект как сообщение об ошибке
        /// с указанными параметрами.
        /// </summary>
        public void Error(ConsoleOptions options, Object arg)
        {
            Environment.Error(options, arg);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки представление переданного значения с указанными параметрами.
        /// </summary>
        public void PrintValue(ConsoleOptions options, VariableValue value)
        {
            Environment.PrintValue(options, value);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки представление 
        /// переданного значения и символ конца строки с указанными параметрами.
        /// </summary>
        public void PrintValueLine(ConsoleOptions options, VariableValue value)
        {
            Environment.PrintValueLine(options, value);
        }

        /// <summary>
        /// Выводит на устройство вывода оболочки в виде строки представление переданного значения
        /// как сообщение об ошибке с указанными параметрами.
        /// </summary>
        public void ErrorValue(ConsoleOptions options, VariableValue value)
        {
            Environment.ErrorValue(options, value);
        }

        /// <summary>
        /// Считывает с устройства ввода оболочки значение указанного типа с указанными параметрами.
        /// </summary>
        public VariableValue Input(ConsoleOptions options, VariableType variableType, String message = null, 
            params Object[] arg)
        {
            return Environment.Input(options, variableType, message, arg);
        }

        /// <summary>
        /// Считывает с устройства ввода оболочки значение указанного типа с указанными параметрами.
        /// </summary>
        public VariableValue Input(ConsoleOptions options, String variableType, String message = null, 
            params Object[] arg)
        {
            return Environment.Input(options, variableType, message, arg);
        }

        #endregion КОНСОЛЬНЫЕ МЕТОДЫ И СВОЙСТВА
        #region ДРУГИЕ МЕТОДЫ И СВОЙСТВА

        /// <summary>
        /// Возвращает строку, представляющую знание.
        /// </summary>
        public override String ToString()
        {
            return Name;
        }

        #endregion ДРУГИЕ МЕТОДЫ И СВОЙСТВА
        #region ВСПОМОГАТЕЛЬНЫЕ МЕТОДЫ

        /// <summary>
        /// Получает метаданные файла с указанным именем и необходимыми пространствами имен.
        /// </summary>
        /// <param name="name">Имя файла.</param>
        /// <param name="namespaces">Имена пространств имен, к которым необходимо получить доступ.</param>
        public static String GetShellMetadata(String name, params String[] namespaces)
        {
			return MetadataRules.GetShellMetadata(name, namespaces);
        }

        #region КОНТЕНТ ТИПА

        /// <summary>
        /// Выполняет проверку выполнения конкретного типа для объекта.
        /// </summary>
        /// <param name="variableType">Тип для проверки.</param>
        /// <param name="obj">Объект, который должен иметь указанный тип.</param>
        public static Boolean IsCorrectType(VariableType variableType, Object obj)
        {
            if (Object.ReferenceEquals(variableType, null))
                throw new ArgumentNullException("variableType");

            // A type matches when its checker returns a non-null object. An object the checker
            // turns into null is therefore always reported as not matching.
            return !Object.ReferenceEquals(variableType.GetCheckedObject(obj), null);
        }

        /// <summary>
        /// Выполняет проверку выполнения конкретного типа для объекта.
        /// </summary>
        /// <param name="variableType">Тип для проверки.</param>
        /// <param name="obj">Объект, который должен иметь указанный тип.</param>
        public static void CheckObjectType(VariableType variableType, Object obj)
        {
            // The message formats obj with {0}, so a null object prints as empty text.
            if(!IsCorrectType(variableType, obj))
                throw new RalsavelShellException("InvalidObjectType",
                    String.Format("Объект \"{0}\" должен иметь тип {1}", obj, variableType.Name));
        }

        #endregion КОНТЕНТ ТИПА

        #endregion ВСПОМОГАТЕЛЬНЫЕ МЕТОДЫ
    }

    #region КЛАССЫ ИСПОЛНЯЕМЫХ ЗНАНИЙ

    /// <summary>
    /// Представляет <see cref="Knowledge"/>, содержащий одну или более связей с <see cref="KnowledgeDomain">предметными областями</see>.
    /// </summary>
    public abstract class KnowledgeComprisingDomains : Knowledge
    {
        /// <summary>
        /// Коллекция связей с предметными областями, относящимися к данному объекту знания.
        /// </summary>
        public KnowledgeDomainLinkCollection KnowledgeDomainLinks
        {
            get;
            private set;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="KnowledgeComprisingDomains"/>
        /// с заданными параметрами.
        /// </summary>
        /// <param name="name">Имя объекта знания.</param>
        /// <param name="description">Описание объекта знания.</param>
        /// <param name="environment">Окружение выполнения данного объекта знания.</param>
        /// <param name="metadata">Метаданные для объекта знания.</param>
        /// <param name="knowledgeDomains">Связи с предметными областями для объекта знания.</param>
        /// <param name="isMetadataSetupDelayed">Логическое значение, определяющее, 
        /// будет ли произведен единственный вызов метода 
        /// установки метаданных <see cref="FinishMetadataSetup()"/>. 
        /// Если устанавливается <see langword="true"/>, 
        /// то метаданные для такого знания не установятся после завершения выполнения конструктора,
        /// и это должен будет сделать явный вызов <see cref="FinishMetadataSetup()"/>.</param>
        protected KnowledgeComprisingDomains(String name, String description, ShellEnvironment environment, 
            ShellMetadata metadata, IEnumerable<KnowledgeDomainLink> knowledgeDomains,
            Boolean isMetadataSetupDelayed = false)
            : base(name, description, environment, metadata, isMetadataSetupDelayed)
        {
            // The domain links are built after the base constructor. If the base finishes metadata
            // setup immediately, that happens while KnowledgeDomainLinks is still null.
            KnowledgeDomainLinks = new KnowledgeDomainLinkCollection(environment, knowledgeDomains, true);
        }
    }

    #endregion КЛАССЫ ИСПОЛНЯЕМЫХ ЗНАНИЙ
}
