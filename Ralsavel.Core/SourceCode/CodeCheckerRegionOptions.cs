using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Задает дополнительные настройки для областей исходного кода, используемые в процессе его проверки.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CSharp")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "CSharp")]
	public class CodeCheckerRegionOptions
	{
		#region IsInitializing.

		/// <summary>
		/// Определяет, выполняется ли в данный момент инициализация объекта.
		/// </summary>
		/// <value>Значение <c>True</c> определяет, что инициализация выполняется,
		/// <c>False</c> - что инициализация не выполняется.</value>
		protected bool IsInitializing { get; set; }

		#endregion

		#region Реализация обязанностей "Отсекателя доступа".

		/// <summary>
		/// Выбрасывает исключение, если объект открыт только для чтения.
		/// </summary>
		/// <exception cref="RalsavelCoreException">Выявлена попытка изменения объекта, запрещенного ReadOnly.</exception>
		protected void CheckReadOnly()
		{
			// Writes are allowed while IsInitializing is true, so constructors can fill in a
			// read-only instance before it becomes locked.
			if (IsReadOnly && !IsInitializing)
			{
				// Setters, Setup and SetFixMode all go through this check, so a read-only instance
				// rejects every change after construction.
				throw RalsavelCoreException.CreateObjectIsReadOnly("CodeCheckerRegionOptions");
			}
		}

		/// <summary>
		/// Определяет, открыт ли объект только для чтения.
		/// </summary>
		/// <value>Значение <c>True</c> определяет, что объект открыт только для чтения,
		/// <c>False</c> - что объект открыт для чтения и записи.</value>
		public bool IsReadOnly { get; private set; }

		#endregion

		#region SingleLineCommentFixMode.

		/// <summary>
		/// Хранит значение свойства <see cref="SingleLineCommentFixMode"/>.
		/// </summary>
		/// <value>Значение по умолчанию - <see cref="CodeCheckerRegionFixMode.None"/>.</value>
		private CodeCheckerRegionFixMode singleLineCommentFixMode;

		#endregion

		#region MultiLineCommentFixMode.

		/// <summary>
		/// Хранит значение свойства <see cref="MultiLineCommentFixMode"/>.
		/// </summary>
		/// <value>Значение по умолчанию - <see cref="CodeCheckerRegionFixMode.None"/>.</value>
		private CodeCheckerRegionFixMode multiLineCommentFixMode;

		#endregion

		#region QuoteRegionFixMode.

		/// <summary>
		/// Хранит значение свойства <see cref="QuoteFixMode"/>.
		/// </summary>
		/// <value>Значение по умолчанию - <see cref="CodeCheckerRegionFixMode.None"/>.</value>
		private CodeCheckerRegionFixMode quoteFixMode;

		#endregion

		#region ScopeFixMode.

		/// <summary>
		/// Хранит значение свойства <see cref="ScopeFixMode"/>.
		/// </summary>
		/// <value>Значение по умолчанию - <see cref="CodeCheckerRegionFixMode.None"/>.</value>
		private CodeCheckerRegionFixMode scopeFixMode;

		#endregion

		#region Properties.

		/// <summary>
		/// Определяет режим исправления областей-однострочных комментариев.
		/// </summary>
		/// <value>Режим исправления областей-однострочных комментариев.</value>
		public CodeCheckerRegionFixMode SingleLineCommentFixMode
		{
			get { return singleLineCommentFixMode; }
			set
			{
				// Every setter checks read-only before it assigns, so a rejected write leaves the
				// old value unchanged.
				CheckReadOnly();
				singleLineCommentFixMode = value;
			}
		}

		/// <summary>
		/// Определяет режим исправления областей-многострочных комментариев.
		/// </summary>
		/// <value>Режим исправления областей-многострочных комментариев.</value>
		public CodeCheckerRegionFixMode MultiLineCommentFixMode
		{
			get { return multiLineCommentFixMode; }
			set
			{
				CheckReadOnly();
				multiLineCommentFixMode = value;
			}
		}

		/// <summary>
		/// Определяет режим исправления областей-строк в кавычках.
		/// </summary>
		/// <value>Режим исправления областей-строк в кавычках.</value>
		public CodeCheckerRegionFixMode QuoteFixMode
		{
			get { return quoteFixMode; }
			set
			{
				CheckReadOnly();
				quoteFixMode = value;
			}
		}

		/// <summary>
		/// Определяет режим исправления областей-областей, заключенных в скобочки.
		/// </summary>
		/// <value>Режим исправления областей-областей, заключенных в скобочки.</value>
		public CodeCheckerRegionFixMode ScopeFixMode
		{
			get { return scopeFixMode; }
			set
			{
				CheckReadOnly();
				scopeFixMode = value;
			}
		}

		#endregion

		#region Constructors.

		/// <summary>
		/// Создает экземпляр <see cref="CodeCheckerRegionOptions"/>.
		/// </summary>
		/// <param name="singleLineCommentFixMode">Init. <see cref="SingleLineCommentFixMode"/>.</param>
		/// <param name="multiLineCommentFixMode">Init. <see cref="MultiLineCommentFixMode"/>.</param>
		/// <param name="quoteFixMode">Init. <see cref="QuoteFixMode"/>.</param>
		/// <param name="scopeFixMode">Init. <see cref="ScopeFixMode"/>.</param>
		/// <param name="isReadOnly">Init. <see cref="IsReadOnly"/>.</param>
		public CodeCheckerRegionOptions(
			CodeCheckerRegionFixMode singleLineCommentFixMode = CodeCheckerRegionFixMode.None,
			CodeCheckerRegionFixMode multiLineCommentFixMode = CodeCheckerRegionFixMode.None,
			CodeCheckerRegionFixMode quoteFixMode = CodeCheckerRegionFixMode.None,
			CodeCheckerRegionFixMode scopeFixMode = CodeCheckerRegionFixMode.None,
			bool isReadOnly = false
		)
		{
			// Opened before IsReadOnly is set, because Setup calls the checked setters even when
			// isReadOnly is true.
			IsInitializing = true;

			// Read-only is set before the values are filled in; that is safe only because
			// IsInitializing is already true.
			IsReadOnly = isReadOnly;
			Setup(singleLineCommentFixMode, multiLineCommentFixMode, quoteFixMode, scopeFixMode);

			// From here on the read-only flag applies to every write.
			IsInitializing = false;
		}

		/// <summary>
		/// Создает экземпляр <see cref="CodeCheckerRegionOptions"/>.
		/// </summary>
		/// <param name="options"><see cref="CodeCheckerRegionOptions"/> для копирования значений.</param>
		/// <param name="isReadOnly">Init. <see cref="IsReadOnly"/>.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public CodeCheckerRegionOptions(CodeCheckerRegionOptions options, bool isReadOnly = false)
		{
			// Same order as the other constructor, so a read-only copy can still be filled in.
			IsInitializing = true;

			IsReadOnly = isReadOnly;
			// Copies values only; the new instance takes its read-only state from isReadOnly, not
			// from the source.
			Setup(options);

			IsInitializing = false;
		}

		#endregion

		#region Methods.

		/// <summary>
		/// Возвращает значения свойства <see cref="CodeCheckerRegionFixMode"/> по указанному параметру
		/// <paramref name="fixType"/>.
		/// </summary>
		/// <param name="fixType">Параметр свойства.</param>
		/// <returns>Значение свойства, задаваемого посредством <paramref name="fixType"/>.</returns>
		/// <exception cref="ArgumentException">Указан неверный параметр.</exception>
		public CodeCheckerRegionFixMode GetFixMode(CodeRegionFixType fixType)
		{
			// Any fixType without a case here falls through to the ArgumentException below.
			switch (fixType)
			{
				case CodeRegionFixType.SingleLineComment:
					return SingleLineCommentFixMode;
				case CodeRegionFixType.MultiLineComment:
					return MultiLineCommentFixMode;
				case CodeRegionFixType.Quote:
					return QuoteFixMode;
				case CodeRegionFixType.Scope:
					return ScopeFixMode;
			}
			// Unlike SetFixMode, an unknown fixType here throws and does not act on all four
			// modes.
			throw new ArgumentException(String.Format("Метод GetFixMode не может принимать указанный параметр fixType = {0}.", fixType.ToString()), "fixType");
		}

		/// <summary>
		/// Устанавливает значения свойства <see cref="CodeCheckerRegionFixMode"/> по указанному параметру
		/// <paramref name="fixType"/>.
		/// </summary>
		/// <param name="fixType">Параметр свойства.</param>
		/// <param name="value">Новое значение свойства.</param>
		public void SetFixMode(CodeRegionFixType fixType, CodeCheckerRegionFixMode value)
		{
			// Any other fixType value sets all four modes at once through the default branch.
			switch (fixType)
			{
				case CodeRegionFixType.SingleLineComment:
					SingleLineCommentFixMode = value;
					break;
				case CodeRegionFixType.MultiLineComment:
					MultiLineCommentFixMode = value;
					break;
				case CodeRegionFixType.Quote:
					QuoteFixMode = value;
					break;
				case CodeRegionFixType.Scope:
					ScopeFixMode = value;
					break;
				default:
					// Each assignment goes through its own read-only check, so on a read-only
					// instance the first one throws and nothing changes.
					SingleLineCommentFixMode = value;
					MultiLineCommentFixMode = value;
					QuoteFixMode = value;
					ScopeFixMode = value;
					break;
			}
		}

		/// <summary>
		/// Устанавливает значения областей-областей для анализа кода.
		/// </summary>
		/// <param name="singleLineCommentFixMode">Устанавливаемое значение свойства
		/// <see cref="CodeCheckerRegionOptions.SingleLineCommentFixMode"/>.</param>
		/// <param name="multiLineCommentFixMode">Устанавливаемое значение свойства
		/// <see cref="CodeCheckerRegionOptions.MultiLineCommentFixMode"/>.</param>
		/// <param name="quoteFixMode">Устанавливаемое значение свойства
		/// <see cref="CodeCheckerRegionOptions.QuoteFixMode"/>.</param>
		/// <param name="scopeFixMode">Устанавливаемое значение свойства
		/// <see cref="CodeCheckerRegionOptions.ScopeFixMode"/>.</param>
		public void Setup(
			CodeCheckerRegionFixMode singleLineCommentFixMode = CodeCheckerRegionFixMode.None,
			CodeCheckerRegionFixMode multiLineCommentFixMode = CodeCheckerRegionFixMode.None,
			CodeCheckerRegionFixMode quoteFixMode = CodeCheckerRegionFixMode.None,
			CodeCheckerRegionFixMode scopeFixMode = CodeCheckerRegionFixMode.None
		)
		{
			// Every argument defaults to None, so calling Setup with no arguments resets all four
			// modes.
			this.SingleLineCommentFixMode = singleLineCommentFixMode;
			this.MultiLineCommentFixMode = multiLineCommentFixMode;
			this.QuoteFixMode = quoteFixMode;
			this.ScopeFixMode = scopeFixMode;
		}

		/// <summary>
		/// Устанавливает значения областей-областей для анализа кода.
		/// </summary>
		/// <param name="options">Устанавливаемые значения областей-областей для анализа кода.</param>
		/// <exception cref="ArgumentNullException">Параметр <paramref name="options"/> не может быть <c>null</c>.
		/// </exception>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public void Setup(CodeCheckerRegionOptions options)
		{
			// Checked before any copying, so a null argument leaves the current values untouched.
			if (options == null)
			{
				throw new ArgumentNullException("options");
			}

			this.SingleLineCommentFixMode = options.SingleLineCommentFixMode;
			this.MultiLineCommentFixMode = options.MultiLineCommentFixMode;
			this.QuoteFixMode = options.QuoteFixMode;
			this.ScopeFixMode = options.ScopeFixMode;
		}

		#endregion
	}
}
