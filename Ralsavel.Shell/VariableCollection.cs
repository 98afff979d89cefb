using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Предоставляет хранилище переменных для среды выполнения
    /// <see cref="T:Ralsavel.Shell.ShellEnvironment"/>.
    /// </summary>
    /// <seealso cref="T:Ralsavel.Shell.Variable"/>
    public sealed class VariableCollection : KnowledgeCollection<Variable>
    {
        /// <summary>
        /// Осуществляет инициализацию нового экземпляра класса
        /// <see cref="T:Ralsavel.Shell.VariableCollection"/>
        /// заданными переменными
        /// <see cref="T:Ralsavel.Shell.Variable"/>.
        /// </summary>
        /// <param name="items">Последовательность переменных
        /// <see cref="Ralsavel.Shell.Variable"/>, которые предстоит сохранить
        /// в качестве элементов создаваемой коллекции.</param>
        /// <param name="isReadOnly">Значение <c>true</c>, если коллекция считается
        /// доступной только для чтения, иначе — значение <c>false</c>.</param>
        public VariableCollection(IEnumerable<Variable> items = null, bool isReadOnly = false) :
            base(items, isReadOnly)
        {

        }

        /// <summary>
        /// Получает все переменные, значения которых известны или неизвестны.
        /// </summary>
        /// <param name="useSingleThreading">Однопоточный ли режим обработки знаний
        /// и сред выполнения <see cref="T:Ralsavel.Shell.ShellEnvironment"/>.</param>
        /// <param name="isKnown">Значение <c>true</c>, чтобы запросить значения, которые известны,
        /// и <c>false</c> — чтобы получить значения, которые не известны.</param>
        /// <returns>Последовательность всех переменных, известность значений которых
        /// совпадает с указанной.</returns>
        public IEnumerable<Variable> GetKnown(bool useSingleThreading, bool isKnown = true)
        {
            if (!useSingleThreading)
            {
                // The parallel path does not keep the collection order; AsSequential only makes
                // any further operators run sequentially.
                return this.AsParallel().Where(variable => variable.Value.IsKnown() == isKnown).AsSequential();
            }
            else
            {
                // The query is deferred, so variables are checked only when the result is
                // enumerated and see their values at that moment.
                return this.Where(variable => variable.Value.IsKnown() == isKnown);
            }
        }

        /// <summary>
        /// Обновляет все переменные текущей коллекции.
        /// </summary>
        public void Update()
        {
            foreach (var variable in this)
            {
                variable.Update();
            }
        }

        /// <summary>
        /// Вызывает инициализирующую процедуру.
        /// </summary>
        public void InitializationStatement()
        {
            foreach (var item in this)
            {
                item.InitializationStatement();
            }
        }

        /// <summary>
        /// Вызывает процедуру, выполняемую в случае успешного нахождения решения.
        /// </summary>
        public void CompletionStatement()
        {
            foreach (var item in this)
            {
                item.CompletionStatement();
            }
        }
    }
}
