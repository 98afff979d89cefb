using System;
using System.Threading;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Определяет цель процедуры логического вывода на интеллектуальной среде ShellEnvironment. Цель определяет переменную системы <see cref="Variable"/>, после определения значения которой требуется завершить исполнение процедуры логического вывода.
    /// </summary>
    public sealed class Goal
    {
        private Boolean isAchieved;
        private EventHandler isAchievedChanged;

        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр цели <see cref="Goal"/> со значением свойства <see cref="Name"/>, равным <paramref name="name"/>. Инициализирует другие свойства объекта обработки данной цели <see cref="Goal"/>.
        /// </summary>
        /// <param name="environment">Среда исполнения системы продукций, которой принадлежит данная цель.</param>
        /// <param name="name">Имя переменной, которую следует использовать как цель к достижению для логического вывода на заданной среде <paramref name="environment"/>.</param>
        /// <exception cref="ArgumentNullException">Значения параметров <paramref name="environment"/>, <paramref name="name"/> не могут быть равно null.</exception>
        /// <exception cref="ArgumentException">Значение параметра <paramref name="name"/> не может быть пустой строкой.</exception>
        public Goal(ShellEnvironment environment, String name)
        {
            // The null checks come before ValidateName, so a null name yields
            // ArgumentNullException rather than a validation error.
            if (ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");

            if (ReferenceEquals(name, null))
                throw new ArgumentNullException("name");

            KnowledgeRules.ValidateName(name);

            Environment = environment;

            Name = name;

            // A new goal starts unachieved without a transaction or an event, because the setter
            // is bypassed.
            isAchieved = false;
        }

        #endregion

        // Открытые методы:

        #region Методы

        /// <summary>
        /// Определяет, достигнута ли цель по текущему состоянию переменной <see cref="Variable.Value"/> с именем <see cref="Name"/>:
        /// цель считается достигнутой, если значение переменной известно.<para/>
        /// Метод также обновляет атрибут <see cref="Goal.IsAchieved"/>, соответствующий достижению текущей цели.
        /// </summary>
        /// <exception cref="RalsavelShellException">Для среды исполнения <see cref="Environment"/> не выбран набор продукций <see cref="ShellEnvironment.RuleSet"/>.</exception>
        public void UpdateIsAchieved()
        {
            RuleSet ruleSet = Environment.RuleSet;

            if (ReferenceEquals(ruleSet, null))
                throw new RalsavelShellException("RuleSetNotSelected");

            // Assigning through IsAchieved records a transaction and raises IsAchievedChanged only
            // when the value actually changes. A missing variable is not checked here; Validate
            // covers that case.
            IsAchieved = ruleSet.Variables[Name].Value.IsKnown();
        }

        /// <summary>
        /// Проверяет корректность установленного объекта цели логического вывода <see cref="Goal"/>.<para/>
        /// При отсутствии переменной с именем <see cref="Name"/> в наборе продукций <see cref="ShellEnvironment.RuleSet"/> для среды исполнения
        /// свойства <see cref="Environment"/> данного экземпляра создается исключение <see cref="ArgumentException"/>.
        /// </summary>
        /// <exception cref="ArgumentException">Переменная с заданным именем <see cref="Name"/> отсутствует в наборе продукций <see cref="ShellEnvironment.RuleSet"/> для среды исполнения <see cref="Environment"/>.</exception>
        public void Validate()
        {
            RuleSet ruleSet = Environment.RuleSet;

            if (ReferenceEquals(ruleSet, null))
                throw new RalsavelShellException("RuleSetNotSelected");

            if (!ruleSet.Variables.Contains(Name))
                throw new ArgumentException(String.Format(
                    "Невозможно найти переменную с именем \"{0}\" для использования ее в качестве цели логического вывода.", Name));
        }

        #endregion

        #region События

        /// <summary>
        /// Таким событием сопровождается изменение состояния свойства <see cref="IsAchieved"/>.<para/>
        /// Добавляет или удаляет обработчик события типа <see cref="EventHandler"/>.
        /// </summary>
        public event EventHandler IsAchievedChanged
        {
            add
            {
                // This is a lock-free subscribe. If another thread replaced the delegate between
                // the read and the swap, the combine is retried on the newer value.
                EventHandler current = isAchievedChanged, previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref isAchievedChanged, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = isAchievedChanged, previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref isAchievedChanged, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// The event is raised on whichever thread assigned IsAchieved.
        /// </summary>
        private void onIsAchievedChanged()
        {
            if (!ReferenceEquals(isAchievedChanged, null))
                isAchievedChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Возвращает интеллектуальную среду исполнения продукций, которой принадлежит данная цель.
        /// </summary>
        public ShellEnvironment Environment { get; private set; }

        /// <summary>
        /// Возвращает имя переменной (с учетом регистра), используемой в качестве цели логического вывода.
        /// </summary>
        public String Name { get; private set; }

        /// <summary>
        /// Возвращает значение True, если выполнились все условия, необходимые для достижения цели логического вывода. В противном случае возвращается значение False.
        /// </summary>
        [KnowledgeExecutionProhibited]
        public Boolean IsAchieved
        {
            get
            {
                return isAchieved;
            }
            set
            {
                // This runs first, so a refused call changes nothing and records nothing.
                Environment.CheckKnowledgeExecution();

                // Assigning the same value is a no-op: no transaction and no event.
                if (isAchieved != value)
                {
                    // The transaction is recorded before the field changes, and the event fires
                    // after it, so handlers see the new value.
                    Environment.CurrentStep.Transactions.AddGoalTransaction(this, value);

                    isAchieved = value;
                    onIsAchievedChanged();
                }
            }
        }

        #endregion

        #region Переопределяемые методы

        /// <summary>
        /// Определяет, равны ли заданный объект и текущий объект.
        /// </summary>
        /// <param name="obj">Объект, который сравнивается с текущим объектом.</param>
        /// <returns>true, если текущий объект равен параметру <paramref name="obj"/>, в противном случае равно false.</returns>
        public override Boolean Equals(Object obj)
        {
            Goal goal;
            Variable variable;

            if (ReferenceEquals(obj, null))
                return false;

            // Two goals are equal only when both the name and the achieved state match. Names
            // compare case-sensitively.
            if (!ReferenceEquals(goal = obj as Goal, null))
                return Name.Equals(goal.Name) && IsAchieved == goal.IsAchieved;

            // A Variable equals this goal when its name matches, regardless of IsAchieved.
            if (!ReferenceEquals(variable = obj as Variable, null))
                return Name.Equals(variable.Name);

            return false;
        }

        /// <summary>
        /// Служит хэш-функцией для конкретного типа. <see cref="GetHashCode"/> подходит для использования в хэш-алгоритмах и структурах данных, таких как хэш-таблица.
        /// </summary>
        /// <returns>Хеш-код текущего объекта.</returns>
        public override Int32 GetHashCode()
        {
            return Name.GetHashCode() ^ IsAchieved.GetHashCode();
        }

        /// <summary>
        /// Возвращает строку, которая представляет текущий объект.
        /// </summary>
        /// <returns>Строка, которая представляет текущий объект.</returns>
        public override String ToString()
        {
            return this.Name;
        }
        #endregion
    }
}
