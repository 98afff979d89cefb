using System;
using System.Diagnostics.Contracts;
using SelreNor.Raise.ObjectModel;
using SelreNor.Raise.Presentation.Rules;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
	/// <summary>
	/// Представляет класс модели вида текстового поля элементов пользовательского ввода для задания значения с использованием стандартных классов представления <see cref="double"/> и дополнительных физических единиц измерения.
	/// </summary>
	/// <typeparam name="TRule">
	/// Тип правила валидации, унаследованный от класса <see cref="MeasureValidationRule{T, M}"/>.
	/// </typeparam>
	/// <typeparam name="TMeasure">
	/// Тип единицы измерения, унаследованный от интерфейса <see cref="IMeasure{T}"/>, связанный с <see cref="double"/>.
	/// </typeparam>
	/// <remarks>
	/// Класс не может быть наследован.
	/// </remarks>
	public sealed class DoubleMeasureSettingBoxViewModel<TRule, TMeasure> : SettingBoxViewModel<double>
		where TRule : MeasureValidationRule<double, TMeasure>, new()
		where TMeasure : IMeasure<double>
	{
		/// <summary>
		/// Created once per instance, with the unit fixed at construction.
		/// </summary>
		[PersistentInstance]
		private readonly TRule validationRule;
		
		#region Constructor
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="DoubleMeasureSettingBoxViewModel{TRule, TMeasure}" />.
		/// </summary>
		/// <param name="invalidMeasureValueText">
		/// Сообщение об ошибке некорректного ввода значения.
		/// </param>
		/// <param name="emptyMeasureValueText">
		/// Сообщение об ошибке отсутствующего ввода значения.
		/// </param>
		/// <param name="measure">
		/// Используемая физическая единица измерения.
		/// </param>
		/// <param name="setRealProperty">
		/// Делегат для установки задаваемого значения при редактировании текстового поля.
		/// </param>
		/// <param name="getSettingText">
		/// Делегат для конвертации задаваемого значения в текст.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measure"/> is <see langword="null"/>.
		/// </exception>
		public DoubleMeasureSettingBoxViewModel(string invalidMeasureValueText, string emptyMeasureValueText, TMeasure measure, Action<double> setRealProperty, Func<string> getSettingText = null)
			: base(invalidMeasureValueText, emptyMeasureValueText, getSettingText)
		{
			// The rule needs a unit; DistanceRule checks for one before it validates a value.
			if (measure == null) { throw new ArgumentNullException("measure"); }
			Contract.EndContractBlock();

			// Error texts are copied from the base after its constructor has run. The new()
			// constraint on TRule allows the object initializer.
			validationRule = new TRule { ErrorText = ErrorText, ErrorEmptyText = ErrorEmptyText, Measure = measure };
			SetRealProperty = setRealProperty;
		}
		#endregion Constructor

		/// <summary>
		/// Возвращает правило валидации значения текстового поля.
		/// </summary>
		/// <value>
		/// Правило валидации значения текстового поля.
		/// </value>
		protected sealed override BaseValidationRule<double> TextValidationRule
		{
			get { return validationRule; }
		}
	}
}
