using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ralsavel.Shell.Manager
{
	/// <summary>
	/// Предоставляет базовый класс для всех ManagerProcessor.
	/// </summary>
	public abstract class ManagerProcessor
	{
		/// <summary>
		/// Получает список задач ManagerProcessor.
		/// </summary>
		protected ManagerProcessorTaskCollection Tasks { get; private set; }
		
		/// <summary>
		/// Одновременное назначение задач ManagerProcessor.
		/// </summary>
		protected void SetTasks(IEnumerable<ManagerProcessorTask> tasks)
		{
			// Tasks can be assigned only once; a second call throws even if the first collection
			// was empty, which is what keeps the task set fixed after SetupTasks.
			if (!Object.ReferenceEquals(Tasks, null)) throw new RalsavelShellException("ManagerProcessorTasksAlreadySet");
			
			Tasks = new ManagerProcessorTaskCollection(tasks);
		}
		
		/// <summary>
		/// Конфигурирует задачи ManagerProcessor. Вызывается однократно при создании ManagerProcessor.
		/// </summary>
		protected abstract void SetupTasks(ManagerRecord[] records);
		
		/// <summary>
		/// Значение, указывающее на автоматическое задание количества.
		/// </summary>
		public const int AutoMaxTaskCount = 0;
		
		/// <summary>
		/// Holds AutoMaxTaskCount (zero) or a positive count; the setter rejects anything else.
		/// </summary>
		int maxTaskCount;
		
		/// <summary>
		/// Возвращает максимальное количество задач, отрабатываемое параллельно
		/// без учёта создаваемых для их отработки потоков, возвращаемое базовым
		/// классом. Обычно используется в реализациях метода SetupTasks для задания
		/// количества задач.
		/// </summary>
		protected int GetMaxTaskCount()
		{
			// Zero means automatic, so on an 8-core machine with MaxTaskCount left at 0 this
			// returns 8, while MaxTaskCount = 3 returns 3.
			return MaxTaskCount == AutoMaxTaskCount ? Environment.ProcessorCount : MaxTaskCount;
		}
		
		/// <summary>
		/// Возвращает или задает максимальное количество задач, отрабатываемое параллельно
		/// без учёта создаваемых для их отработки потоков. Если задано значение
		/// AutoMaxTaskCount, метод GetMaxTaskCount вернёт количество процессоров.
		/// В противном случае будет возвращено заданное значение.
		/// </summary>
		public int MaxTaskCount
		{
			get { return maxTaskCount; }
			set
			{
				// Negative values are rejected here so that GetMaxTaskCount never returns a count
				// below one.
				if (!MaxTaskCountIsValid(value)) throw new ArgumentOutOfRangeException("MaxTaskCount");
				maxTaskCount = value;
			}
		}
		
		/// <summary>
		/// Возвращает или задает режим многопоточности вычислений в ManagerProcessor.
		/// </summary>
		public ManagerThreadingMode ThreadingMode { get; set; }
		
		/// <summary>
		/// Инициализирует новый экземпляр класса ManagerProcessor.
		/// </summary>
		protected ManagerProcessor() { }
		
		/// <summary>
		/// Решает все задачи ManagerProcessor.
		/// </summary>
		public void SolveAllAsync()
		{
			// A processor whose tasks were never set does nothing here instead of throwing.
			if (!Object.ReferenceEquals(Tasks, null)) Tasks.SolveAllAsync(ThreadingMode);
		}
		
		/// <summary>
		/// Решает одну задачу ManagerProcessor синхронно
		/// и не дожидается решения других задач.
		/// </summary>
		public bool SolveOneSyncAndOtherAsync()
		{
			// Returns false when no tasks are set, so callers cannot tell that case apart from a
			// task that was not solved.
			return !Object.ReferenceEquals(Tasks, null) && Tasks.SolveOneSyncAndOtherAsync(ThreadingMode);
		}
		
		/// <summary>
		/// Получает краткую информацию о текущем объекте ManagerProcessor.
		/// </summary>
		public ManagerProcessorInfo GetInfo()
		{
			// Returns null rather than throwing when tasks are not set, so callers must check the
			// result.
			if (!Object.ReferenceEquals(Tasks, null)) return new ManagerProcessorInfo(this.GetType(), Tasks.Count);
			
			return null;
		}
		
		/// <summary>
		/// Возвращает логическое значение, указывающее, можно ли использовать заданное
		/// значение в качестве максимального количества задач, отрабатываемое параллельно
		/// без учёта создаваемых для их отработки потоков.
		/// </summary>
		public static bool MaxTaskCountIsValid(int maxTaskCount)
		{
			// Zero is accepted only because it equals AutoMaxTaskCount; every negative value is
			// rejected.
			return maxTaskCount > 0 || maxTaskCount == AutoMaxTaskCount;
		}
		
		/// <summary>
		/// Проверяет тип ManagerProcessor и возвращает его конструктор.
		/// </summary>
		public static ConstructorInfo CheckTypeAndGetConstructor(Type managerProcessorType)
		{
			if (Object.ReferenceEquals(managerProcessorType, null)) throw new ArgumentNullException("processorType");
			// Abstract types are rejected before the subclass test, so an abstract subclass still
			// fails here.
			if (managerProcessorType.IsAbstract) throw new RalsavelShellException("InvalidManagerProcessorType");
			if (!managerProcessorType.IsSubclassOf(typeof(ManagerProcessor))) throw new RalsavelShellException("InvalidManagerProcessorType");
			
			// Only a parameterless constructor is looked up, and non-public ones are included, so
			// a subclass may keep its constructor protected or private.
			ConstructorInfo processorConstructor = managerProcessorType.GetConstructor(
				BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { }, new ParameterModifier[] { });
			
			if (Object.ReferenceEquals(processorConstructor, null)) throw new RalsavelShellException("InvalidManagerProcessorType");
			return processorConstructor;
		}
		
		/// <summary>
		/// Создает объект ManagerProcessor с указанным конструктором, записями
		/// и необязательным делегатом для дополнительных настроек ManagerProcessor.
		/// </summary>
		public static ManagerProcessor Create(ConstructorInfo managerProcessorConstructor, IEnumerable<ManagerRecord> records, Action<ManagerProcessor> processorSetupAction = null)
		{
			if (Object.ReferenceEquals(managerProcessorConstructor, null)) throw new ArgumentNullException("managerProcessorConstructor");
			if (Object.ReferenceEquals(records, null)) throw new ArgumentNullException("records");
			// An empty record set is rejected before construction, so SetupTasks always receives
			// at least one record.
			if (!records.Any()) throw new ArgumentException("Для создаваемого объекта ManagerProcessor отсутствуют элементы ManagerRecord.", "records");
			
			ManagerProcessor result = (ManagerProcessor)managerProcessorConstructor.Invoke(new object[] { });
			// The setup delegate runs before SetupTasks, so settings such as MaxTaskCount are
			// already in place when tasks are sized from GetMaxTaskCount.
			if (!Object.ReferenceEquals(processorSetupAction, null)) processorSetupAction.Invoke(result);
			
			result.SetupTasks(records.ToArray());
			// A subclass whose SetupTasks never calls SetTasks is treated as invalid rather than
			// returned without tasks.
			if (Object.ReferenceEquals(result.Tasks, null)) throw new RalsavelShellException("InvalidManagerProcessorObject");
			
			return result;
		}
		
		/// <summary>
		/// Создает объект ManagerProcessor с указанным типом, записями и
		/// необязательным делегатом для дополнительных настроек ManagerProcessor.
		/// </summary>
		public static ManagerProcessor Create(Type managerProcessorType, IEnumerable<ManagerRecord> records, Action<ManagerProcessor> processorSetupAction = null)
		{
			ConstructorInfo processorConstructor = CheckTypeAndGetConstructor(managerProcessorType);
			return Create(processorConstructor, records, processorSetupAction);
		}
		
		/// <summary>
		/// Создает объект ManagerProcessor с указанным типом, записями
		/// и необязательным делегатом для дополнительных настроек ManagerProcessor.
		/// </summary>
		public static T Create<T>(IEnumerable<ManagerRecord> records, Action<ManagerProcessor> processorSetupAction = null)
		where T: ManagerProcessor
		{
			return (T)Create(typeof(T), records, processorSetupAction);
		}
		
	}
}
