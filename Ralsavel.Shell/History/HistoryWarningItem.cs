/*
 * Builds warning entries for the history, with message text chosen by warning kind; the
 * constructor passes that text from GetTypeString to the base class together with the Warning
 * message type.
 */
using System;

namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Предупреждающее сообщение истории.
	/// </summary>
	public sealed class HistoryWarningItem : HistorySpecifiedMessageItem<HistoryWarningType>
	{
		/// <summary>
		/// GetTypeString runs before the base constructor, so a null step throws
		/// ArgumentNullException here.
		/// </summary>
		public HistoryWarningItem(
			Step step, Shared.HistoryMode mode, HistoryWarningType warningType)
			: base(step, mode, GetTypeString(warningType, step), HistoryMessageType.Warning, warningType)
		{}
		
		#region Статические методы
		
		/// <summary>
		/// Возвращает строку сообщения, соответствующую указанному
		/// типу предупреждения.
		/// </summary>
		/// <param name="warningType">Тип предупреждения</param>
		/// <param name="step">Шаг, к которому относится предупреждение</param>
		public static string GetTypeString(HistoryWarningType warningType, Step step)
		{
			if (step == null)
				throw new ArgumentNullException("step");

			// Only the LastRestart branch uses the environment.
			ShellEnvironment environment = step.Environment;

			switch (warningType)
			{
				case HistoryWarningType.DeadEnd:
					return @"Обнаружена тупиковая ситуация. Был произведен откат последнего шага.";
				case HistoryWarningType.LastRestart:
					// Appends the RestartParameters count to the fixed text.
					return @"Производится последний допустимый перезапуск среды выполнения. " +
						String.Format(
						@"Количество производимых перезапусков равно {0}.",
						environment.RestartParameters.Count);
				// Unrecognised warning kinds get generic text instead of an exception.
				default:
					return @"Неизвестная ситуация.";
			}
		}


		#endregion
	}
}
