using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет <see cref="Statement"/>, задающее процедуру.
	/// </summary>
	[Serializable]
	[ModelClass("Code", "ProcedureStatement")]
	[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
	public sealed class ProcedureStatement : Statement
	{
		/// <summary>
		/// Задает шаблон кода, в котором не нужно возвращать значение <see cref="Text"/> .
		/// </summary>
		private const string procedureTemplate = @"base.CheckMethodAccess();{0};";

		/// <summary>
		/// Создает экземпляр <see cref="ProcedureStatement"/>.
		/// </summary>
		public ProcedureStatement()
			: base(procedureTemplate) { }

		/// <summary>
		/// Создает экземпляр <see cref="ProcedureStatement"/> и передает код в выражение,
		/// без проведения проверки на наличие и компиляции.
		/// </summary>
		/// <param name="text">Задает код.</param>
		public ProcedureStatement(string text) : this() { Text = text; }
	}
}
