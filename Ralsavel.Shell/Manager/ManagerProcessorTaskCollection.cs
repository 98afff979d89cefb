using Ralsavel.ObjectModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Предоставляет коллекцию для хранения экземпляров класса
    /// <see cref="T:Ralsavel.Shell.Manager.ManagerProcessorTask"/>.
    /// </summary>
    public sealed class ManagerProcessorTaskCollection : ObjectCollection<ManagerProcessorTask>
    {
        /// <summary>
        /// Устанавливает значение <see cref="P:Ralsavel.Shell.Manager.ShellEnvironment.UseSingleThreading"/>
        /// для всех сред выполнения <see cref="T:Ralsavel.Shell.Manager.ShellEnvironment"/>, используемых
        /// всеми задачами текущей коллекции задач менеджера выполнения.
        /// </summary>
        /// <param name="useSingleThreading">Однопоточный ли режим обработки
        /// знаний и сред выполнения <see cref="T:Ralsavel.Shell.Manager.ShellEnvironment"/>.</param>
        private void setEnvironmentThreadingMode(bool useSingleThreading)
        {
            // Only tasks whose records have a non-null environment are changed; records without an
            // environment are skipped, so the mode reaches every environment the collection can
            // see.
            foreach (ManagerProcessorTask task in this)
            {
                foreach (ManagerRecord record in task.Records)
                {
                    if (!ReferenceEquals(record.Environment, null))
                    {
                        record.Environment.UseSingleThreading = useSingleThreading;
                    }
                }
            }
        }

        /// <summary>
        /// Настраивает режим многопоточности сред выполнения для заданного режима многопоточности.
        /// </summary>
        /// <param name="threadingMode">Режим многопоточности, обрабатывающий коллекцию задач
        /// менеджера выполнения.</param>
        private void setupEnvironmentThreadingMode(ManagerThreadingMode threadingMode)
        {
            // Unknown modes fall back to single threading, the same as Sequential, so no new value
            // ever turns on parallel work inside the environments by accident.
            bool useSingleThreading;
            switch (threadingMode)
            {
                case ManagerThreadingMode.AutoParallel:
                    // With several tasks each gets its own thread, so environments run
                    // single-threaded to avoid nesting parallel queries; one task alone (Count 1)
                    // may use parallel processing internally.
                    useSingleThreading = Count > 1;
                    break;
                case ManagerThreadingMode.SingleParallel:
                    useSingleThreading = false;
                    break;
                case ManagerThreadingMode.Sequential:
                    useSingleThreading = true;
                    break;
                default:
                    useSingleThreading = true;
                    break;
            }
            setEnvironmentThreadingMode(useSingleThreading);
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="T:Ralsavel.Shell.Manager.ManagerProcessorTaskCollection"/> заданными
        /// задачами менеджера выполнения.
        /// </summary>
        /// <param name="tasks">Коллекция задач, предназначенных для хранения в
        /// текущей коллекции задач менеджера выполнения.</param>
        /// <exception cref="T:System.ArgumentException">Значение параметра 
        /// <paramref name="tasks"/> не содержит ни одного элемента, то есть создаваемая
        /// коллекция пуста.</exception>
        /// <exception cref="T:System.ArgumentNullException">Значение параметра 
        /// <paramref name="tasks"/> равно <c>null</c>.</exception>
        /// <seealso cref="M:Ralsavel.Shell.Manager.ManagerProcessorTask.#ctor(Ralsavel.Shell.ShellEnvironment)">Конструктор
        /// класса ManagerProcessorTask.</seealso>
        public ManagerProcessorTaskCollection(IEnumerable<ManagerProcessorTask> tasks)
            : base(tasks, true)
        {
            // The base constructor runs first, so the null and empty checks here only reject the
            // argument after the base has already seen it.
            if (ReferenceEquals(tasks, null))
                throw new ArgumentNullException("tasks");
            if (!tasks.Any())
                throw new ArgumentException("В создаваемой коллекции " +
                    "ManagerProcessorTaskCollection отсутствуют элементы " +
                    "ManagerProcessorTask.", "tasks");
        }

        /// <summary>
        /// Асинхронно запускает все задачи менеджера выполнения, хранимые в текущей коллекции
        /// задач менеджера выполнения, в соответствии с заданным режимом многопоточности.
        /// </summary>
        /// <param name="threadingMode">Режим многопоточности, обрабатывающий коллекцию задач
        /// менеджера выполнения.</param>
        /// <remarks>Если режим многопоточности сред выполнения, используемых хотя бы одной из задач
        /// менеджера выполнения, не соответствует указанному режиму многопоточности
        /// всех заданий менеджера будут перенастроены.</remarks>
        /// <seealso cref="M:Ralsavel.Shell.Manager.ManagerProcessorTask.SolveAsync"/>.
        public void SolveAllAsync(ManagerThreadingMode threadingMode)
        {
            // Environments must be switched before any task starts, since a task reads
            // UseSingleThreading while it runs.
            setupEnvironmentThreadingMode(threadingMode);

            switch (threadingMode)
            {
                case ManagerThreadingMode.SingleParallel:
                case ManagerThreadingMode.Sequential:
                    // Single-threading.
                    ThreadStart mainThreadStart = new ThreadStart(() =>
                    {
                        foreach (ManagerProcessorTask task in this)
                        {
                            task.InitGlobalsForThread(Thread.CurrentThread);
                            task.Solve();
                        }
                    });
                    Thread mainThread = new Thread(mainThreadStart);
                    // One thread runs every task, so it takes the lowest priority asked for by any
                    // task; with tasks at Normal and BelowNormal the thread runs at BelowNormal.
                    ThreadPriority mainThreadPriority = this.Min(task => task.ThreadPriority);
                    mainThread.Priority = mainThreadPriority;
                    // The call returns at once; tasks run one after another on the new thread, in
                    // collection order.
                    mainThread.Start();
                    break;
                case ManagerThreadingMode.AutoParallel:
                    // Multi-threading.
                    List<ManagerProcessorTaskStarter> taskStarters =
                        new List<ManagerProcessorTaskStarter>(Count);
                    // All starters are created first and started only afterwards, so every task is
                    // set up before any of them begins running.
                    foreach (ManagerProcessorTask task in this)
                    {
                        ManagerProcessorTaskStarter taskStarter = task.SolveAsync();
                        taskStarters.Add(taskStarter);
                    }
                    taskStarters.ForEach(taskStarter => taskStarter.StartTask());
                    break;
            }
        }
        
        /// <summary>
        /// Синхронно запускает хотя бы одну задачу менеджера выполнения, имеющую
        /// приоритет, совпадающий с приоритетом текущего потока, и асинхронно (если это возможно)
        /// запускает все остальные задачи менеджера выполнения, хранимые в текущей коллекции задач
        /// менеджера выполнения, в соответствии с заданным режимом многопоточности.
        /// </summary>
        /// <param name="threadingMode">Режим многопоточности обработки коллекции задач
        /// менеджера выполнения.</param>
        /// <returns>Значение <c>true</c>, если синхронно была обработана хотя бы одна задача
        /// менеджера выполнения, и иначе — значение <c>false</c>.</returns>
        /// <remarks>Если режим многопоточности сред выполнения, используемых хотя бы одной из задач
        /// менеджера выполнения, не соответствует указанному режиму многопоточности
        /// всех заданий менеджера будут перенастроены.</remarks>
        public bool SolveOneSyncAndOtherAsync(ManagerThreadingMode threadingMode)
        {
            setupEnvironmentThreadingMode(threadingMode);

            // Both single-threaded modes run every task on the calling thread and always return
            // true, even if the collection holds tasks of any priority.
            switch (threadingMode)
            {
                case ManagerThreadingMode.SingleParallel:
                case ManagerThreadingMode.Sequential:
                    // Single-threading.
                    foreach (ManagerProcessorTask task in this)
                    {
                        task.Solve();
                    }
                    return true;
                case ManagerThreadingMode.AutoParallel:
                    // Multi-threading.
                    ManagerProcessorTask mainTask = null;
                    var currentThreadPriority = Thread.CurrentThread.Priority;
                    List<ManagerProcessorTaskStarter> taskStarters =
                        new List<ManagerProcessorTaskStarter>(Count);
                    foreach (ManagerProcessorTask task in this)
                    {
                        // Only the first task whose priority equals the calling thread's priority
                        // runs here; later tasks with the same priority still get their own
                        // threads.
                        if (ReferenceEquals(mainTask, null) &&
                            task.ThreadPriority == currentThreadPriority)
                        {
                            mainTask = task;
                        }
                        else
                        {
                            ManagerProcessorTaskStarter taskStarter = task.SolveAsync();
                            taskStarters.Add(taskStarter);
                        }
                    }
                    if (!ReferenceEquals(mainTask, null))
                    {
                        // Thread globals for the main task are set before the other tasks start,
                        // so its context is in place before any parallel work begins.
                        mainTask.InitGlobalsForThread(Thread.CurrentThread);
                    }
                    taskStarters.ForEach(taskStarter => taskStarter.StartTask());
                    if (!ReferenceEquals(mainTask, null))
                    {
                        mainTask.Solve();
                        return true;
                    }
                    // False means no task matched the current thread priority; every task was then
                    // started asynchronously and none ran on the caller.
                    return false;
                // Unknown modes start nothing, but the environments were already switched to
                // single threading above.
                default:
                    return false;
            }
        }
    }
}
