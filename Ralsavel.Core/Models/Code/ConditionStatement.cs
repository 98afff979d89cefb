using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет <see cref="Statement"/>, задающее проверку условия.
	/// </summary>
	[Serializable]
	[ModelClass("Code", "ConditionStatement")]
	[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
	public sealed class ConditionStatement : Statement
	{
		/// <summary>
		/// Задает шаблон кода, в котором необходимо возвращать значение <see cref="Text"/> .
		/// </summary>
		private const string conditionTemplate = @"base.CheckMethodAccess();return (global::Ralsavel.Shell.VariableValue)({0});";

		/// <summary>
		/// Создает экземпляр <see cref="ConditionStatement"/>.
		/// </summary>
		public ConditionStatement()
			: base(conditionTemplate) { }

		/// <summary>
		/// Создает экземпляр <see cref="ConditionStatement"/> и передает код в выражение,
		/// без проведения проверки на наличие и компиляции.
		/// </summary>
		/// <param name="text">Задает код.</param>
		public ConditionStatement(string text) : this() { Text = text; }
	}
}
