#region Usings


#endregion

namespace Ralsavel.Shared.Metadata
{
	/// <summary>
	/// These names are const strings compiled into callers. Changing a value changes the property
	/// name callers use only after they are recompiled. RuleExecutionMode is stored as
	/// "ExecutionMode", the same string RuleSetMetadata uses.
	/// </summary>
	public static class RuleMetadata
	{
		/// <summary>
		/// Имя свойства "Число попаданий в условное ядро".
		/// </summary>
		public const string IncludeCount = "IncludeCount";

		/// <summary>
		/// Имя свойства "Число выбранных экземпляров".
		/// </summary>
		public const string SelectCount = "SelectCount";

		/// <summary>
		/// Имя свойства "Число выполненных экземпляров".
		/// </summary>
		public const string ExecuteCount = "ExecuteCount";

		/// <summary>
		/// Имя свойства "Число отбросов".
		/// </summary>
		public const string FailCount = "FailCount";

		/// <summary>
		/// Имя свойства "Идентификатор заполнения условного ядра".
		/// </summary>
		public const string IncludeId = "IncludeId";

		/// <summary>
		/// Имя свойства "Идентификатор выбора".
		/// </summary>
		public const string SelectId = "SelectId";

		/// <summary>
		/// Имя свойства "Идентификатор выполнения".
		/// </summary>
		public const string ExecuteId = "ExecuteId";

		/// <summary>
		/// Имя свойства "Идентификатор отброса".
		/// </summary>
		public const string FailId = "FailId";

		/// <summary>
		/// Имя свойства "Приоритет".
		/// </summary>
		public const string Priority = "Priority";

		/// <summary>
		/// Имя свойства режима исполнения правила.
		/// </summary>
		public const string RuleExecutionMode = "ExecutionMode";
	}

	/// <summary>
	/// A subset of RuleMetadata. SelectCount, ExecuteCount and Priority have the same string values
	/// as there.
	/// </summary>
	public static class MetaRuleMetadata
	{
		/// <summary>
		/// Имя свойства "Число выбранных экземпляров".
		/// </summary>
		public const string SelectCount = "SelectCount";

		/// <summary>
		/// Имя свойства "Число выполненных экземпляров".
		/// </summary>
		public const string ExecuteCount = "ExecuteCount";

		/// <summary>
		/// Имя свойства "Приоритет".
		/// </summary>
		public const string Priority = "Priority";
	}

	/// <summary>
	/// SetsCreated is stored as the singular "SetCreated", so code that looks the property up by
	/// the literal text must use that spelling. VersionsCountThreshold, ConfidenceFactorThreshold,
	/// FindMode, SetMode and RuleExecutionMode have the same values as their namesakes in
	/// VariableMetadata and RuleMetadata.
	/// </summary>
	public static class RuleSetMetadata
	{
		/// <summary>
		/// Имя свойства "Число построенных наборов продукций".
		/// </summary>
		public const string SetsCreated = "SetCreated";

		/// <summary>
		/// Имя свойства "Число выявленных активных продукций в конфликтном множестве".
		/// </summary>
		public const string RulesSelected = "RulesSelected";

		/// <summary>
		/// Имя свойства "Число выполненных продукций".
		/// </summary>
		public const string RulesExecuted = "RulesExecuted";

		/// <summary>
		/// Имя свойства "Id последнего набора продукций".
		/// </summary>
		public const string SetId = "SetId";

		/// <summary>
		/// Имя свойства "Последняя выявленная активная продукция".
		/// </summary>
		public const string SelectedRule = "SelectedRule";

		/// <summary>
		/// Имя свойства "Последняя выполненная продукция".
		/// </summary>
		public const string ExecutedRule = "ExecutedRule";

		/// <summary>
		/// Имя свойства "Последняя изменённая переменная".
		/// </summary>
		public const string VariableChanged = "VariableChanged";

		/// <summary>
		/// Последняя стратегия разрешения конфликтов.
		/// </summary>
		public const string LastConflictStrategy = "LastConflictStrategy";

		/// <summary>
		/// Последняя стратегия выбора.
		/// </summary>
		public const string LastSelectionStrategy = "LastSelectionStrategy";

		/// <summary>
		/// Число откатов.
		/// </summary>
		public const string RollbackCount = "RollbackCount";

		#region Проблемно-ориентированные свойства

		/// <summary>
		/// Стратегия разрешения конфликтов.
		/// </summary>
		public const string ConflictStrategy = "ConflictStrategy";

		/// <summary>
		/// Стратегия объединения.
		/// </summary>
		public const string AggregationStrategy = "AggregationStrategy";

		/// <summary>
		/// Стратегия пересечения.
		/// </summary>
		public const string IntersectionStrategy = "IntersectionStrategy";

		/// <summary>
		/// Стратегия объединения для условной части.
		/// </summary>
		public const string StatementAggregationStrategy = "StatementAggregationStrategy";

		/// <summary>
		/// Стратегия пересечения для условной части.
		/// </summary>
		public const string StatementIntersectionStrategy = "StatementIntersectionStrategy";

		/// <summary>
		/// Стратегия объединения для условия.
		/// </summary>
		public const string ConditionAggregationStrategy = "ConditionAggregationStrategy";

		/// <summary>
		/// Стратегия пересечения для условия.
		/// </summary>
		public const string ConditionIntersectionStrategy = "ConditionIntersectionStrategy";

		/// <summary>
		/// Стратегия пересечения для правила.
		/// </summary>
		public const string RuleIntersectionStrategy = "RuleIntersectionStrategy";

		/// <summary>
		/// Стратегия выбора.
		/// </summary>
		public const string SelectionStrategy = "SelectionStrategy";

		/// <summary>
		/// Имя свойства порога числа версий, достаточного для одного присвоения.
		/// </summary>
		public const string VersionsCountThreshold = "VersionsCount";

		/// <summary>
		/// Имя свойства порога коэффициента определённости, достаточного для одного присвоения.
		/// </summary>
		public const string ConfidenceFactorThreshold = "CFThreshold";

		/// <summary>
		/// Имя свойства порога числа посещений в цикле, достаточного для разрыва цикла.
		/// </summary>
		public const string CircularityThreshold = "CircularityThreshold";

		/// <summary>
		/// Имя свойства порога числа посещений в группе циклов, достаточного для разрыва цикла.
		/// </summary>
		public const string CircularityGroupThreshold = "CircularityGroupThreshold";

		/// <summary>
		/// Имя свойства = максимальное число сборок набора продукций.
		/// </summary>
		public const string MaxSetCount = "MaxSetCount";

		/// <summary>
		/// Имя свойства = максимальное число откатов.
		/// </summary>
		public const string MaxRollbackCount = "MaxRollbackCount";

		/// <summary>
		/// Имя свойства режима поиска переменных.
		/// </summary>
		public const string FindMode = "FindMode";

		/// <summary>
		/// Имя свойства режима присвоения переменных.
		/// </summary>
		public const string SetMode = "SetMode";

		/// <summary>
		/// Имя свойства режима исполнения продукций.
		/// </summary>
		public const string RuleExecutionMode = "ExecutionMode";

		#endregion

		/// <summary>
		/// Имя свойства запрета откатов.
		/// </summary>
		public const string ForbidRollbacking = "ForbidRollbacking";

		/// <summary>
		/// Named like the Ralsavel.Shared.ExecutionState enum. Inside this class the identifier
		/// ExecutionState resolves to this constant, so the enum must be written with its namespace
		/// here.
		/// </summary>
		public const string ExecutionState = "ExecutionState";
	}
}
