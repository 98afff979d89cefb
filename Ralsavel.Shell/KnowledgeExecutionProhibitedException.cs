using System;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Исключение, возникающее при вызове во время выполнения знания метода,
	/// помеченного <see cref="KnowledgeExecutionProhibitedAttribute"/>.
	/// </summary>
	[Serializable]
	public class KnowledgeExecutionProhibitedException : InvalidOperationException
	{
		public KnowledgeExecutionProhibitedException()
			: base("Вызов метода запрещен во время выполнения знания.")
		{
		}

		public KnowledgeExecutionProhibitedException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// Состояние выполнения знания в окружении оболочки.
	/// </summary>
	public enum KnowledgeExecuteState
	{
		/// <summary>
		/// Знание не выполняется: разрешены все методы окружения.
		/// </summary>
		NonExecutable,
		/// <summary>
		/// Выполняется код знания.
		/// </summary>
		Executing
	}
}
