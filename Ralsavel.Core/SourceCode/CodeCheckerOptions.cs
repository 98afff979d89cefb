using System;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Задает дополнительные настройки областей, используемые в процессе проверки исходного кода.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CSharp")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "CSharp")]
	public class CodeCheckerOptions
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
			// Same rule as in the region options: writes are locked only once initialization has
			// finished.
			if (IsReadOnly && !IsInitializing)
			{
				throw RalsavelCoreException.CreateObjectIsReadOnly("CodeCheckerOptions");
			}
		}

		/// <summary>
		/// Определяет, открыт ли объект только для чтения.
		/// </summary>
		/// <value>Значение <c>True</c> определяет, что объект открыт только для чтения,
		/// <c>False</c> - что объект открыт для чтения и записи.</value>
		public bool IsReadOnly { get; private set; }

		#endregion

		#region Regions.

		/// <summary>
		/// Хранит значение <see cref="Regions"/>.
		/// </summary>
		private CodeCheckerRegionOptions regions;

		#endregion

		#region RemoveCommentsMode.

		/// <summary>
		/// Хранит значение <see cref="RemoveCommentsMode"/>.
		/// </summary>
		private bool removeCommentsMode;

		#endregion

		#region AbsorbLinesMode.

		/// <summary>
		/// Хранит значение <see cref="AbsorbLinesMode"/>.
		/// </summary>
		/// <value>Значение по умолчанию - <c>False</c>.</value>
		private bool absorbLinesMode;

		#endregion

		#region quoteSubstituteChar.

		/// <summary>
		/// Хранит значение <see cref="QuoteSubstituteChar"/>.
		/// </summary>
		/// <value>Значение по умолчанию - <c>Null</c>.</value>
		private char? quoteSubstituteChar;

		#endregion

		#region Properties.

		/// <summary>
		/// Определяет параметры областей.
		/// </summary>
		/// <value>Параметры областей.</value>
		public CodeCheckerRegionOptions Regions { get { return regions; } }

		/// <summary>
		/// Определяет режим убирания комментариев из анализа кода.
		/// </summary>
		/// <value>Режим убирания комментариев из анализа кода.</value>
		public bool RemoveCommentsMode
		{
			get { return removeCommentsMode; }
			set
			{
				CheckReadOnly();
				removeCommentsMode = value;
				// Turning comment removal off also clears the quote character, because a set
				// character forces comment removal back on.
				if (!value)
				{
					// Written to the field directly, so no second read-only check runs and the
					// QuoteSubstituteChar setter cannot switch comment removal back on.
					quoteSubstituteChar = null;
				}
			}
		}

		/// <summary>
		/// Определяет режим объединения функциональных строк.
		/// </summary>
		/// <value>
		/// Определяет, учитывать ли строки, окончание которых определяется не точкой с запятой «;»,
		/// а открывающая фигурная скобочка «{».</value>
		public bool AbsorbLinesMode
		{
			get { return absorbLinesMode; }
			set
			{
				CheckReadOnly();
				absorbLinesMode = value;
			}
		}

		/// <summary>
		/// Устанавливает значение, используемое для замены начального и конечного знака кавычки каждой строки.
		/// </summary>
		/// <value>Значение, используемое для замены начального и конечного знака кавычки каждой строки.</value>
		/// <remarks>При передаче значения <c>Null</c> - ничего не происходит,
		/// при передаче любого иного значения - регистрирует анализ строк как вид анализа, который включается в анализ
		/// комментариев, что в итоге дает результат как с включенным анализом комментариев
		/// (см. свойство <see cref="RemoveCommentsMode"/>).
		/// </remarks>
		public char? QuoteSubstituteChar
		{
			get { return quoteSubstituteChar; }
			set
			{
				CheckReadOnly();

				quoteSubstituteChar = value;
				if (value != null)
				{
					// A non-null character forces comment removal on. Example: after Setup(false,
					// false, '_'), RemoveCommentsMode is true.
					removeCommentsMode = true;
				}
			}
		}

		/// <summary>
		/// Определяет, нужна ли перегенерация кода в процессе анализа (необходимо при удалении комментариев
		/// и замены знаков кавычки).
		/// </summary>
		/// <value>Значение <c>True</c> определяет, что перегенерация нужна, <c>False</c> - не нужна.</value>
		public bool NeedStringGeneration { get { return removeCommentsMode || quoteSubstituteChar != null; } }

		#endregion

		#region Constructors.

		/// <summary>
		/// Создает экземпляр <see cref="CodeCheckerOptions"/>.
		/// </summary>
		/// <param name="removeCommentsMode">Init. <see cref="RemoveCommentsMode"/>.</param>
		/// <param name="absorbLinesMode">Init. <see cref="AbsorbLinesMode"/>.</param>
		/// <param name="quoteSubstituteChar">Init. <see cref="QuoteSubstituteChar"/>.</param>
		/// <param name="regions">Init. <see cref="Regions"/>.</param>
		/// <param name="isReadOnly">Init. <see cref="IsReadOnly"/>.</param>
		public CodeCheckerOptions(
			bool removeCommentsMode = false,
			bool absorbLinesMode = false,
			char? quoteSubstituteChar = null,
			CodeCheckerRegionOptions regions = null,
			bool isReadOnly = false
		)
		{
			// Opened before IsReadOnly is set so that Setup can write even to a read-only
			// instance.
			IsInitializing = true;

			IsReadOnly = isReadOnly;
			// Setup also builds a new Regions object carrying this instance's read-only flag.
			Setup(removeCommentsMode, absorbLinesMode, quoteSubstituteChar, regions);

			IsInitializing = false;
		}

		/// <summary>
		/// Создает экземпляр <see cref="CodeCheckerOptions"/>.
		/// </summary>
		/// <param name="options"><see cref="CodeCheckerOptions"/> для копирования значений.</param>
		/// <param name="isReadOnly">Init. <see cref="IsReadOnly"/>.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public CodeCheckerOptions(CodeCheckerOptions options, bool isReadOnly = false)
		{
			IsInitializing = true;

			IsReadOnly = isReadOnly;
			Setup(options);

			IsInitializing = false;
		}

		#endregion

		#region Methods.

		/// <summary>
		/// Устанавливает значения опций при проверке кода.
		/// </summary>
		/// <param name="removeCommentsMode">Устанавливаемое значение свойства
		/// <see cref="CodeCheckerOptions.RemoveCommentsMode"/>.</param>
		/// <param name="absorbLinesMode">Устанавливаемое значение свойства
		/// <see cref="CodeCheckerOptions.AbsorbLinesMode"/>.</param>
		/// <param name="quoteSubstituteChar">Устанавливаемое значение свойства
		/// <see cref="CodeCheckerOptions.QuoteSubstituteChar"/>.</param>
		/// <param name="regions">Устанавливаемое значение свойства <see cref="CodeCheckerOptions.Regions"/>.</param>
		public void Setup(bool removeCommentsMode = false, bool absorbLinesMode = false, char? quoteSubstituteChar = null, CodeCheckerRegionOptions regions = null)
		{
			// Order matters: RemoveCommentsMode runs first and may clear the quote character, then
			// QuoteSubstituteChar may turn comment removal back on.
			this.RemoveCommentsMode = removeCommentsMode;
			this.AbsorbLinesMode = absorbLinesMode;
			this.QuoteSubstituteChar = quoteSubstituteChar;
			// A null regions argument gets all-None region options rather than a null property.
			if (regions == null)
			{
				// The region options take the owner's read-only flag, so a read-only
				// CodeCheckerOptions also has read-only regions.
				this.regions = new CodeCheckerRegionOptions(
					CodeCheckerRegionFixMode.None,
					CodeCheckerRegionFixMode.None,
					CodeCheckerRegionFixMode.None,
					CodeCheckerRegionFixMode.None,
					this.IsReadOnly
				);
			}
			else
			{
				// Always a copy, so later changes to the caller's regions object do not reach this
				// instance.
				this.regions = new CodeCheckerRegionOptions(regions, this.IsReadOnly);
			}
		}

		/// <summary>
		/// Устанавливает значения опций при проверке кода.
		/// </summary>
		/// <param name="options">Устанавливаемые значения опций при проверке кода.</param>
		/// <exception cref="ArgumentNullException">Параметр <paramref name="options"/> не может быть <c>null</c>.
		/// </exception>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public void Setup(CodeCheckerOptions options)
		{
			// Checked before any value changes, so a null argument leaves the instance as it was.
			if (options == null)
			{
				throw new ArgumentNullException("options");
			}

			// Same order as the other Setup, so a set quote character still ends with comment
			// removal turned on.
			this.RemoveCommentsMode = options.RemoveCommentsMode;
			this.AbsorbLinesMode = options.AbsorbLinesMode;
			this.QuoteSubstituteChar = options.QuoteSubstituteChar;
			// Reads the source's private field; options created by the constructors always have a
			// non-null regions value.
			this.regions = new CodeCheckerRegionOptions(options.regions, IsReadOnly);
		}

		#endregion
	}
}
