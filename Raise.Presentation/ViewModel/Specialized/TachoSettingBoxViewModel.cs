using System;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized
{
	/// <summary>
	/// Представляет класс модели вида текстового поля элементов пользовательского ввода для задания значения числа кодовых щелей.
	/// </summary>
	public class TachoSettingBoxViewModel : SettingBoxViewModel<ushort>
	{
		/// <summary>
		/// Built once in the constructor and returned on every read of TextValidationRule.
		/// </summary>
		[PersistentInstance]
		private readonly BaseValidationRule<ushort> tachoRule;

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="TachoSettingBoxViewModel" />.
		/// </summary>
		/// <param name="invalidTachoText">
		/// Сообщение об ошибке некорректного ввода значения числа кодовых щелей.
		/// </param>
		/// <param name="emptyTachoText">
		/// Сообщение об ошибке отсутствующего ввода значения числа кодовых щелей.
		/// </param>
		/// <param name="setRealProperty">
		/// Делегат для установки задаваемого значения при редактировании текстового поля.
		/// </param>
		/// <param name="getSettingText">
		/// Делегат для конвертации задаваемого значения в текст.
		/// </param>
		public TachoSettingBoxViewModel(string invalidTachoText, string emptyTachoText, Action<ushort> setRealProperty, Func<string> getSettingText = null)
			: base(invalidTachoText, emptyTachoText, getSettingText)
		{
            // The rule copies the error texts that the base constructor has already set, so this
            // line must come after base(...).
            tachoRule = new TachoRule { ErrorText = ErrorText, ErrorEmptyText = ErrorEmptyText };
			SetRealProperty = setRealProperty;
		}

		/// <summary>
		/// Возвращает правило валидации значения текстового поля.
		/// </summary>
		/// <value>
		/// Правило валидации значения текстового поля.
		/// </value>
		protected sealed override BaseValidationRule<ushort> TextValidationRule
		{
			get { return tachoRule; }
		}
	}
}
