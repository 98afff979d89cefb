using System;
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.Transactions
{
	/// <summary>
	/// Предоставляет класс-стек для хранения транзакций.
	/// </summary>
	public sealed class TransactionStack : EnvironmentMessageStack<ITransaction>, ITransaction
	{
		/// <summary>
		/// Получает или задает находится ли стек транзакций в режиме отката.
		/// </summary>
		public bool IsRollbackingState { get; internal set; }
		
		/// <summary>
		/// Инициализирует новый экземпляр класса TransactionStack с указанной средой.
		/// </summary>
		public TransactionStack(ShellEnvironment environment)
			: base(environment, false, null, false)
		{
			// The stack starts out accepting transactions; while this flag is set, PushItem drops
			// new ones.
			IsRollbackingState = false;
		}
		
		/// <summary>
		/// Выполняет откат последней транзакции. Откат выполняется в обособленном режиме.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void RollbackLast()
		{
			// Rollback is refused while knowledge is executing; the check comes before the pop so
			// the stack is left unchanged.
			Environment.CheckKnowledgeExecution();
			// PopItem already records the Rollbacking event, so history shows Rollbacking before
			// the rollback and Rollbacked after it.
			ITransaction transaction = PopItem();
			transaction.Rollback();
			
			Environment.History.AddTransaction(transaction, TransactionOperationType.Rollbacked);
		}
		
		/// <summary>
		/// Выполняет откат указанного количества транзакций. Откат выполняется в обособленном режиме.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void Rollback(int count)
		{
			// The count is validated against the size before anything is undone, so an invalid
			// count rolls back nothing; zero is allowed and does nothing.
			if ((count < 0) || (count > Count)) throw new ArgumentException(String.Format("Количество транзакций \"{0}\" задано неверно.", count), "count");
			for (int i = 0; i < count; i++)
			{
				RollbackLast();
			}
		}
		
		/// <summary>
		/// Добавляет транзакцию для изменения значения Variable на указанное.
		/// </summary>
		public void AddVariableTransaction(Variable variable, VariableValue newValue)
		{
			// Passes the current console options to the transaction, presumably for formatting
			// messages.
			Add(new VariableTransaction(this, variable, newValue, Environment.Console.Options));
		}
		
		/// <summary>
		/// Добавляет транзакцию для изменения значения versions Variable на указанное.
		/// </summary>
		public void AddVariableVersionsTransaction(Variable variable)
		{
			Add(new VariableVersionsTransaction(this, variable));
		}
		
		/// <summary>
		/// Добавляет транзакцию для изменения значения Goal на указанное.
		/// </summary>
		public void AddGoalTransaction(Goal goal, Boolean newIsAchieved)
		{
			Add(new GoalTransaction(this, goal, newIsAchieved));
		}
		
		/// <summary>
		/// Добавляет транзакцию для добавления предметной области.
		/// </summary>
		public void AddKnowledgeDomainAddTransaction(KnowledgeCollection<KnowledgeDomain> knowledgeCollection, KnowledgeDomain item)
		{
			Add(new KnowledgeDomainAddTransaction(this, Environment, knowledgeCollection, item));
		}
		
		/// <summary>
		/// Добавляет транзакцию для удаления предметной области.
		/// </summary>
		public void AddKnowledgeDomainRemoveTransaction(KnowledgeCollection<KnowledgeDomain> knowledgeCollection, KnowledgeDomain item)
		{
			Add(new KnowledgeDomainRemoveTransaction(this, Environment, knowledgeCollection, item));
		}
		
		/// <summary>
		/// Добавляет транзакцию для добавления ссылки на предметную область.
		/// </summary>
		public void AddKnowledgeDomainLinkAddTransaction(KnowledgeDomainLinkCollection knowledgeDomainLinkCollection, KnowledgeDomainLink item)
		{
			Add(new KnowledgeDomainLinkAddTransaction(this, Environment, knowledgeDomainLinkCollection, item));
		}
		
		/// <summary>
		/// Добавляет транзакцию для удаления ссылки на предметную область.
		/// </summary>
		public void AddKnowledgeDomainLinkRemoveTransaction(KnowledgeDomainLinkCollection knowledgeDomainLinkCollection, KnowledgeDomainLink item)
		{
			Add(new KnowledgeDomainLinkRemoveTransaction(this, Environment, knowledgeDomainLinkCollection, item));
		}
		
		/// <summary>
		/// Добавляет фиктивную транзакцию для создания точки фиксации.
		/// </summary>
		public void AddFakeTransaction()
		{
			// A fake transaction marks a point that Rollback(count) can count back to.
			this.Add(new FakeTransaction(this));
		}

		/// <summary>
		/// Получает логическое значение, показывающее, пуст ли стек транзакций.
		/// </summary>
		public bool IsCommited
		{
			// Empty means everything is committed; nothing remains to roll back.
			get { return this.Count == 0; }
		}

		/// <summary>
		/// Выполняет откат всех транзакций стека.
		/// Откат выполняется в обособленном режиме.
		/// </summary>
		public void Rollback()
		{
			// Undoes every transaction, newest first.
			this.Rollback(this.Count);
		}

		/// <summary>
		/// Добавляет транзакцию в стек.
		/// </summary>
		protected override void PushItem(ITransaction item)
		{
			// Transactions added while rolling back, or under the ForbidTransactions mode, are
			// discarded silently, so undo steps are never pushed as new transactions.
			if (!IsRollbackingState && !Environment.ExecutionMode.Contains("ForbidTransactions"))
			{
				base.PushItem(item);
				// The Start event is recorded only for transactions actually pushed.
				Environment.History.AddTransaction(item, TransactionOperationType.Start);
			}
		}
		
		/// <summary>
		/// Извлекает транзакцию из стека.
		/// </summary>
		protected override ITransaction PopItem()
		{
			ITransaction transaction = base.PopItem();
			Environment.History.AddTransaction(transaction, TransactionOperationType.Rollbacking);
			
			return transaction;
		}
		
		/// <summary>
		/// Очищает стек транзакций.
		/// </summary>
		protected override void ClearItems()
		{
			// Cleared items are logged as Rollbacking, but Rollback is never called on them.
			foreach(ITransaction item in this) Environment.History.AddTransaction(item, TransactionOperationType.Rollbacking);
			base.ClearItems();
		}

		/// <summary>
		/// Возвращает строку с сообщением, используемым для выдачи исключений
		/// стека транзакций.
		/// </summary>
		protected override String GetMessage(String lastText)
		{
			// A null lastText is taken to mean the stack is empty.
			if (!Object.ReferenceEquals(lastText, null))
				return String.Format("Стек транзакций содержит {0} элементов. Последняя транзакция: {1}", this.Count, lastText);
			else
				return "Стек транзакций пуст.";
		}
	}
}
