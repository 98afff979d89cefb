using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Предоставляет общие свойства и методы для потокобезопасных глобальных контекстов, использующих контексты на каждый поток.
	/// </summary>
	/// <typeparam name="TItem">Тип элемента, служащего контекстом.</typeparam>
	/// <typeparam name="TInstance">Тип экземпляра одиночки.
	/// Для обеспечения работы магии, должен быть типом наследника.</typeparam>
	public abstract class GlobalThreadSafeContext<TItem, TInstance> : Singleton<TInstance>, IContext<TItem>
		where TItem : class
		where TInstance : GlobalThreadSafeContext<TItem, TInstance>
	{
		#region Static members

		/// <summary>
		/// Serves both as the error type passed to every per-thread Context and as the key that
		/// looks up the default check message.
		/// </summary>
		private const string checkExceptionType = "GlobalContextCheckNotPassed";

		#endregion

		#region Private methods

		/// <summary>
		/// Создаёт новый экземпляр контекста.
		/// </summary>
		/// <returns>Метод возвращает созданный экземпляр.</returns>
		private Context<TItem> createContext()
		{
			// Every per-thread context gets the same error type and check message, so a failed
			// Check reads the same on every thread.
			return new Context<TItem>(checkExceptionType, checkMessage);
		}

		/// <summary>
		/// Очищает контекст потока.
		/// </summary>
		/// <param name="contextId">Идентификатор контекста.</param>
		/// <returns>Метод возвращает True, если контекст был удалён, иначе возвращает False.</returns>
		private bool clearContext(int contextId)
		{
			Context<TItem> context;
			// Returns False, without throwing, when no context exists for this id.
			return items.TryRemove(contextId, out context);
		}

		/// <summary>
		/// Инициализирует контекст для потока.
		/// </summary>
		/// <param name="contextId">Идентификатор контекста.</param>
		/// <returns>Метод возвращает True, если контекст был инициализирован, иначе возвращает False.</returns>
		private bool initializeContext(int contextId)
		{
			Context<TItem> context = createContext();
			// TryAdd keeps an existing entry, so InitializeContext never replaces or resets a
			// context that is already there; it just returns False.
			return items.TryAdd(contextId, context);
		}

		#endregion

		#region Dynamic members

		private readonly string checkMessage;

		/// <summary>
		/// Возвращает контекст для текущего потока, создавая его при необходимости.
		/// </summary>
		private Context<TItem> InnerContext
		{
			get
			{
				int contextId = GlobalThreadSafeContextId.Current;
				Context<TItem> context;
				// The context is created on first access, so Current, Set, Reset and Check work on
				// a thread that never called InitializeContext.
				if(!items.TryGetValue(contextId, out context))
				{
					context = createContext();
					// The TryAdd result is ignored; the context returned is the one just created.
					items.TryAdd(contextId, context);
				}
				return context;
			}
		}

		/// <summary>
		/// Keyed by context id. Within this class, entries leave only through ClearContext, so
		/// contexts of finished threads stay until cleared.
		/// </summary>
		private ConcurrentDictionary<int, Context<TItem>> items = new ConcurrentDictionary<int, Context<TItem>>();

		#endregion

		#region Construction and destruction

		/// <summary>
		/// Инициализирует новый экземпляр класса с заданным сообщением проверки.
		/// </summary>
		/// <param name="checkMessage">Сообщение проверки.</param>
		protected GlobalThreadSafeContext(string/*!*/ checkMessage)
		{
			// Checked here because every context built later reuses this message.
			if(checkMessage == null)
				throw new ArgumentNullException("checkMessage");
			this.checkMessage = checkMessage;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса с сообщением проверки по умолчанию.
		/// </summary>
		protected GlobalThreadSafeContext()
			: this(RalsavelBaseException.GetMessage(checkExceptionType))
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Очищает контекст заданного потока.
		/// </summary>
		/// <param name="contextId">Идентификатор контекста.</param>
		/// <returns>Метод возвращает True, если контекст был удалён, иначе возвращает False.</returns>
		public bool ClearContext(int contextId)
		{
			// Lets one thread drop the context of another, given its id.
			return clearContext(contextId);
		}

		/// <summary>
		/// Очищает контекст текущего потока.
		/// </summary>
		/// <returns>Метод возвращает True, если контекст был удалён, иначе возвращает False.</returns>
		public bool ClearContext()
		{
			int contextId = GlobalThreadSafeContextId.Current;
			return clearContext(contextId);
		}

		/// <summary>
		/// Инициализирует контекст для заданного потока.
		/// </summary>
		/// <param name="contextId">Идентификатор контекста.</param>
		/// <returns>Метод возвращает True, если контекст был инициализирован, иначе возвращает False.</returns>
		public bool InitializeContext(int contextId)
		{
			return initializeContext(contextId);
		}

		/// <summary>
		/// Инициализирует контекст для текущего потока.
		/// </summary>
		/// <returns>Метод возвращает True, если контекст был инициализирован, иначе возвращает False.</returns>
		public bool InitializeContext()
		{
			int contextId = GlobalThreadSafeContextId.Current;
			return initializeContext(contextId);
		}

		#endregion
		
		#region IContext<TItem> Members

		/// <summary>
		/// Возвращает текущий элемент в контексте.
		/// </summary>
		public TItem Current
		{
			get { return InnerContext.Current; }
		}

		/// <summary>
		/// Устанавливает текущий элемент в контексте.
		/// </summary>
		/// <param name="item">Элемент, который будет установлен как текущий.</param>
		public void Set(TItem item)
		{
			InnerContext.Set(item);
		}

		/// <summary>
		/// Устанавливает текущий элемент в контексте в значение по умолчанию.
		/// </summary>
		/// <returns>Метод возвращает предыдущий текущий элемент.</returns>
		public TItem Reset()
		{
			return InnerContext.Reset();
		}

		/// <summary>
		/// Выполняет проверку контекста и выдаёт исключение RalsavelInvalidOperationException если контекст не задан.
		/// </summary>
		public void Check()
		{
			InnerContext.Check();
		}

		#endregion

		#region Static members

		/// <summary>
		/// Возвращает текущий элемент в глобальном контексте.
		/// </summary>
		public static TItem CurrentContext
		{
			get
			{
				TInstance obj = GlobalThreadSafeContext<TItem, TInstance>.Instance;
				// Check runs before Current, so this property fails rather than hand back an unset
				// item.
				obj.Check();
				return obj.Current;
			}
		}

		/// <summary>
		/// Возвращает идентификатор потока текущего контекста.
		/// </summary>
		public static int CurrentContextId
		{
			// This is the managed thread id, so the same id can come back for a later thread.
			get { return Thread.CurrentThread.ManagedThreadId; }
		}

		#endregion
	}
}
