using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

using Ralsavel.ObjectModel;
using Ralsavel.Shared;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Определяет задачу для вычислительной обработки одного или нескольких объектов <see cref="ManagerRecord"/>,
    /// которая решается в один или несколько запусков в одном или нескольких прикладных вычислительных потоках.
    /// </summary>
    public sealed class ManagerProcessorTask
    {
        /// <summary>
        /// All public entry points lock this object. Solve holds it for the whole synchronous run,
        /// so a second Solve waits and then finds IsSolved already set.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly ReadOnlyCollection<ManagerRecord> records;
        private readonly ThreadPriority threadPriority;
        private Boolean isSolved;
        private EventHandler solved;

        #region Методы

        /// <summary>
        /// This runs on whichever thread executed solveSync: the caller's thread for Solve, or the
        /// new thread for SolveAsync.
        /// </summary>
        private void onSolved()
        {
            if (!ReferenceEquals(solved, null))
                solved(this, EventArgs.Empty);
        }

        /// <summary>
        /// The flag is set before handlers run, so a Solved handler already sees IsSolved as true.
        /// </summary>
        private void setIsSolved()
        {
            isSolved = true; // Задача обработки идентифицирована как полностью решенная
            onSolved();      // Обработать событие об успешном решении всех заданий
        }

        private void solveSync()
        {
            // Обработать выводы по каждой записи в соответствии с их индексами в соответствующих продукционных моделях
            foreach (ManagerRecord record in Records)
            {
                // Records are processed one after another in list order, which is the order of the
                // sequence given to the constructor. If ProcessInference throws, setIsSolved is
                // never reached, IsSolved stays false and the task can be solved again.
                record.ProcessInference();
            }

            setIsSolved(); // Установить идентификатор об успешном решении задачи
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Устанавливает параметры новой задачи ManagerProcessorTask для обработки указанных продукционных модулей.
        /// </summary>
        /// <param name="records">
        /// Рабочие объекты ManagerRecord, ассоциированные с задачей, которые требуется обработать.
        /// Все объекты должны быть иницилазированы для доступа к глобальным данным
        /// для нового потока, в котором будет запущена обработка задачи, и иметь одинаковый приоритет потока.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Свойство <paramref name="records"/> не может быть равно null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Свойство <paramref name="records"/> должно содержать хотя бы один объекта ManagerRecord,
        /// а все объекты должны быть иницилазированы для доступа к глобальным данным для нового прикладного потока,
        /// в котором будет запущена обработка задачи, и иметь одинаковый приоритет потока.
        /// </exception>
        public ManagerProcessorTask(IEnumerable<ManagerRecord> records)
        {
            if (ReferenceEquals(records, null))
                throw new ArgumentNullException("records");

            if (!records.Any())
                throw new ArgumentException("Отсутствуют объекты ManagerRecord для решения задачи ManagerProcessorTask.", "records");

            // A snapshot of the sequence is taken, so later changes to the source sequence do not
            // affect the task.
            this.records = records.ToList().AsReadOnly();

            // The empty case is rejected above, so index 0 always exists and supplies the priority
            // for the whole task.
            threadPriority = this.records[0].ThreadPriority;

            // This is true when every record has the first record's priority. For example, Normal,
            // Normal, Highest yields false and is rejected.
            Boolean haveSamePriority = this.records.All(record => record.ThreadPriority == threadPriority);

            if (!haveSamePriority)
                throw new ArgumentException("Среди объектов ManagerRecord, ассоциированных с задачей ManagerProcessorTask, " +
                    "имеются объекты с различными приоритетами потоков ThreadPriority.", "records");
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Ассоциированные объекты ManagerRecord для данного экземпляра задачи ManagerProcessorTask.
        /// </summary>
        public ReadOnlyCollection<ManagerRecord> Records
        {
            get
            {
                return records;
            }
        }

        /// <summary>
        /// Приоритет потока, в котором выполняется данная обрабатывающая задача.
        /// </summary>
        public ThreadPriority ThreadPriority
        {
            get
            {
                return threadPriority;
            }
        }

        /// <summary>
        /// Возвращает значение True, если задача определена как полностью решенная. В противном случае возвращается значение False.
        /// Определяет причину по которой не может быть запущена обработка задачи <see cref="SolveAsync"/>.
        /// </summary>
        public Boolean IsSolved
        {
            get
            {
                return isSolved;
            }
        }

        #endregion

        #region События

        /// <summary>
        /// Таким событием сопровождается успешное завершение процедуры решения задачи ManagerProcessorTask.<para/>
        /// Вызывается в дополнительном прикладном потоке.<para/>
        /// Добавляет или удаляет обработчик события типа <see cref="EventHandler"/>.
        /// </summary>
        public event EventHandler Solved
        {
            add
            {
                // This is a lock-free subscribe. If another thread replaced the delegate between
                // the read and the swap, CompareExchange returns that newer value and the combine
                // is retried on it.
                EventHandler current = solved, previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref solved, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // This uses the same retry loop as add. Removing a handler that was never added
                // leaves the delegate unchanged.
                EventHandler current = solved, previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref solved, reduced, previous);
                }
                while (current != previous);
            }
        }

        #endregion

        #region Открытые методы

        /// <summary>
        /// Синхронно запускает обработку данной задачи ManagerProcessorTask.
        /// </summary>
        /// <exception cref="ThreadStateException">
        /// В связи с синхронной работой алгоритма решения задачи ManagerProcessorTask, такое исключение не вызывается.
        /// </exception>
        public void Solve()
        {
            lock (syncRoot)
            {
                if (!IsSolved) solveSync();
            }
        }

        /// <summary>
        /// Асинхронно запускает обработку данной задачи ManagerProcessorTask в новом прикладном потоке с
        /// приоритетом, указанным в свойстве <see cref="ThreadPriority"/>.
        /// </summary>
        /// <exception cref="OutOfMemoryException">
        /// Недостаточно памяти для запуска нового прикладного вычислительного потока для решения задачи ManagerProcessorTask.
        /// </exception>
        public ManagerProcessorTaskStarter SolveAsync()
        {
            lock (syncRoot)
            {
                if (!IsSolved)
                {
                    // The thread is created but not started here. It is handed to the returned
                    // starter with the task's priority already applied.
                    Thread thread = new Thread(Solve)
                    {
                        Priority = ThreadPriority
                    };
                    // Globals are bound to the new thread's context id before the thread is given
                    // out.
                    InitGlobalsForThread(thread);
                    return new ManagerProcessorTaskStarter(thread);
                }
            }
            // An already solved task yields a starter holding null instead of a thread.
            return new ManagerProcessorTaskStarter(null);
        }

        /// <summary>
        /// Инициализирует параметры глобального контекста для заданного прикладного потока thread, необходимые для решения данной задачи ManagerProcessorTask.
        /// </summary>
        /// <param name="thread">Прикладное вычислительное поток, которое требуется инициализировать.</param>
        /// <exception cref="ArgumentNullException">Соответствующий параметр не может быть равен значению null.</exception>
        public void InitGlobalsForThread(Thread thread)
        {
            lock (syncRoot)
            {
                if (ReferenceEquals(thread, null))
                    throw new ArgumentNullException("thread");

                // Only the first record is initialized with the thread's context id. The
                // constructor contract requires all records to be prepared for access to the same
                // globals.
                Records.First().InitializeGlobals(GlobalThreadSafeContextId.Get(thread));
            }
        }

        #endregion
    }
}
