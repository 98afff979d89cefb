namespace Ralsavel.Shared.Metadata
{
	/// <summary>
	/// VersionsCountThreshold, ConfidenceFactorThreshold, FindMode and SetMode have the same values
	/// as the RuleSetMetadata constants of the same names. VersionsCountThreshold is stored as
	/// "VersionsCount", not under its field name.
	/// </summary>
	public static class VariableMetadata
	{
		/// <summary>
		/// Имя свойства "Число присвоений".
		/// </summary>
		public const string ChangesCount = "ChangesCount";

		/// <summary>
		/// Имя свойства "Число запросов".
		/// </summary>
		public const string DemandsCount = "DemandsCount";

		/// <summary>
		/// Имя свойства "Набор продукций присвоения".
		/// </summary>
		public const string ChangesSetId = "ChangesSetId";

		/// <summary>
		/// Имя свойства порога числа версий, достаточного для одного присвоения.
		/// </summary>
		public const string VersionsCountThreshold = "VersionsCount";

		/// <summary>
		/// Имя свойства порога коэффициента определённости, достаточного для одного присвоения.
		/// </summary>
		public const string ConfidenceFactorThreshold = "CFThreshold";

		/// <summary>
		/// Имя свойства режима поиска переменных.
		/// </summary>
		public const string FindMode = "FindMode";

		/// <summary>
		/// Имя свойства режима присвоения переменных.
		/// </summary>
		public const string SetMode = "SetMode";
	}
}
