using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Представляет базовый класс для наборов триггеров.
    /// </summary>
    /// <typeparam name="T">Тип элементов.</typeparam>
    public abstract class TriggerCollection<T> : Ralsavel.ObjectModel.ObjectCollection<T>, ITrigger where T : ITrigger
    {
        private readonly string delimiter;
        private readonly bool expectedResult;
        /// <summary>
        /// Получает разделитель триггеров.
        /// </summary>
        protected string Delimiter
        {
            get
            {
                return delimiter;
            }
        }
        /// <summary>
        /// Инициализирует новый экземпляр класса, заполненный элементами из указанной коллекции.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Параметр <paramref name="delimiter"/> равен <c>null</c>.
        /// </exception>
        protected TriggerCollection(string delimiter, IEnumerable<T> items, bool expectedResult, bool isReadOnly = false)
            : base(items, isReadOnly)
        {
            if (ReferenceEquals(delimiter, null))
            {
                throw new ArgumentNullException("delimiter");
            }
            this.delimiter = delimiter;
            this.expectedResult = expectedResult;
        }
        /// <summary>
        /// Получает значение, с которым будет сопоставлен результат, полученный
        /// в ходе вычисления коллекции триггеров.
        /// </summary>
        public bool ExpectedResult
        {
            get
            {
                return expectedResult;
            }
        }
        /// <summary>
        /// Возвращает значение, определяющее, возбуждается ли коллекция триггеров при указанных условиях.
        /// </summary>
        public bool Response(ShellEnvironment environment)
        {
            if (ReferenceEquals(environment, null))
            {
                throw new ArgumentNullException("environment");
            }
            // The first item's result is taken as is, so a single-item collection yields exactly
            // that item's result.
            bool first = true;
            // An empty collection leaves this false, so it fires only when ExpectedResult is
            // false.
            bool result = false;
            foreach (T item in this)
            {
                bool itemResult = item.Response(environment);
                if (first)
                {
                    result = itemResult;
                }
                else
                {
                    result = getResult(result, itemResult);
                }
                // Short-circuit: later items are not evaluated once the combined result can no
                // longer change, so their Response side effects are skipped too.
                if (shouldStop(result))
                {
                    break;
                }
            }
            // ExpectedResult lets the whole group act negated: with false, the collection fires
            // when the combined result is false.
            return (result == ExpectedResult);
        }
        /// <summary>
        /// Возвращает полученный в ходе вычисления коллекции триггеров результат.
        /// </summary>
        protected abstract bool getResult(bool left, bool right);
        /// <summary>
        /// Возвращает значение, определяющее, следует ли прекратить вычисление последовательности триггеров при указанном результате.
        /// </summary>
        protected abstract bool shouldStop(bool result);
        /// <summary>
        /// Проверяет корректность коллекции триггеров в указанной среде вывода.
        /// </summary>
        public void Check(ShellEnvironment environment)
        {
            if (ReferenceEquals(environment, null))
            {
                throw new ArgumentNullException("environment");
            }
            // Every item is checked, not just the ones Response would reach before stopping, so
            // the first invalid item throws.
            foreach (T item in this)
            {
                item.Check(environment);
            }
        }
        /// <summary>
        /// Возвращает строку, представляющую текущий объект.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            bool first = true;
            foreach (T item in this)
            {
                // Only nested collections of the same T with more than one item are wrapped in
                // parentheses; a single-item child prints bare.
                bool braces = false;
                TriggerCollection<T> childCollection = item as TriggerCollection<T>;
                if (!ReferenceEquals(childCollection, null))
                {
                    if (childCollection.Count > 1)
                    {
                        braces = true;
                    }
                }
                if (!first)
                {
                    builder.Append(Delimiter);
                }
                else
                {
                    first = false;
                }
                if (braces)
                {
                    // The opening parenthesis is written after the delimiter, so a nested group
                    // yields "a||(b)".
                    builder.Append('(');
                }
                // The inner collection's own ToString supplies its delimiter between its items.
                builder.Append(item.ToString());
                if (braces)
                {
                    builder.Append(')');
                }
            }
            return builder.ToString();
        }
    }
    /// <summary>
    /// Представляет специализированный контейнер для триггеров, объединённых логическим "или".
    /// </summary>
    public sealed class TriggerDisjunctor : TriggerCollection<ITrigger>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса, заполненный элементами из указанной коллекции.
        /// </summary>
        public TriggerDisjunctor(IEnumerable<ITrigger> items = null, bool expectedResult = true, bool isReadOnly = false)
            : base("||", items, expectedResult, isReadOnly)
        {
        }
        /// <summary>
        /// Возвращает полученный в ходе вычисления коллекции триггеров результат (признак возбуждения).
        /// </summary>
        protected override bool getResult(bool left, bool right)
        {
            // Logical OR: once left is true the result stays true whatever right is.
            if (!left)
            {
                return right;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Возвращает значение, определяющее, следует ли прекратить вычисление последовательности триггеров при указанном результате.
        /// </summary>
        protected override bool shouldStop(bool result)
        {
            // Stop on the first true, since OR cannot become false again.
            return result;
        }
    }
    /// <summary>
    /// Представляет специализированный контейнер для триггеров, объединённых логическим "и".
    /// </summary>
    public sealed class TriggerConjunctor : TriggerCollection<ITrigger>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса, заполненный элементами из указанной коллекции.
        /// </summary>
        public TriggerConjunctor(IEnumerable<ITrigger> items = null, bool expectedResult = true, bool isReadOnly = false)
            : base("&&", items, expectedResult, isReadOnly)
        {
        }
        /// <summary>
        /// Возвращает полученный в ходе вычисления коллекции триггеров результат (признак возбуждения).
        /// </summary>
        protected override bool getResult(bool left, bool right)
        {
            // Logical AND: once left is false the result stays false whatever right is.
            if (left)
            {
                return right;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Возвращает значение, определяющее, следует ли прекратить вычисление последовательности триггеров при указанном результате.
        /// </summary>
        protected override bool shouldStop(bool result)
        {
            // Stop on the first false, since AND cannot become true again.
            return !result;
        }
    }
}
