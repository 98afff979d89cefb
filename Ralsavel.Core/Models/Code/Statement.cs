using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Ralsavel.Core.Models.Verification;
using Ralsavel.Core.SourceCode;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет <see cref="CodeObject"/>, задающий фрагмент исходного кода.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public abstract class Statement : CodeObject
	{
		#region Бекинги.

		/// <summary>
		/// Holds the format string for the statement kind; it is handed to every code block this
		/// instance creates, so a rebuilt block checks Text inside the same wrapper.
		/// </summary>
		private readonly string template;

		#region text.

		/// <summary>
		/// Хранит значение свойства <see cref="Text"/>.
		/// </summary>
		private string text = "";

		#endregion

		#region usingNamespaces.

		/// <summary>
		/// Хранит значение свойства <see cref="UsingNamespaces"/>.
		/// </summary>
		private NamespaceCollection usingNamespaces;

		#endregion

		#region codeBlock.

		/// <summary>
		/// Хранит значение свойства <see cref="codeBlock"/>.
		/// </summary>
		[NonSerialized]
		private CodeBlock codeBlock;

		#endregion

		#region textIsChanged.

		/// <summary>
		/// Хранит значение свойства <see cref="TextIsChanged"/>.
		/// </summary>
		private bool textIsChanged;

		#endregion

		#region lastCheckingResults.

		/// <summary>
		/// Хранит значение свойства <see cref="LastCheckingResults"/>.
		/// </summary>
		[NonSerialized]
		private CodeCheckerResults lastCheckingResults;

		#endregion

		#endregion Бекинги.

		#region Свойства.

		/// <summary>
		/// Определяет, что значение свойства <see cref="codeBlock"/> было установлено.
		/// </summary>
		/// <value>
		/// Значение <c>True</c> определяет, что для этого объекта был проведен анализ кода в <see cref="Text"/>,
		/// <c>False</c> - что этого еще не произошло.
		/// </value>
		private bool codeBlockIsSet { get { return !ReferenceEquals(codeBlock, null); } }

		/// <summary>
		/// Определяет исходный код выражения.
		/// </summary>
		/// <value>Исходный код выражения.</value>
		[ModelProperty(Name = "Text")]
		public string Text
		{
			// Never null: the field starts as an empty string and the setter rejects null.
			get { return text; }
			set
			{
				AssertProperty(value != null, "Text");
				// Assigning an equal string leaves textIsChanged untouched, so verification can
				// reuse the cached results instead of checking again.
				if (text != value)
				{
					text = value;
					// Marks the text for a new check; verify clears this flag only after the check
					// has run.
					textIsChanged = true;
				}
			}
		}

		/// <summary>
		/// Определяет пространства имен, которые нужно подключить к моделе для того,
		/// чтобы код в этом выражении <see cref="Text"/> мог использовать входные типы без указания их полного имени.
		/// </summary>
		/// <value>Пространства имен.</value>
		[ModelProperty(Name = "UsingNamespaces")]
		public NamespaceCollection UsingNamespaces
		{
			get
			{
				// Created lazily, so an instance never hands out a null collection, including one
				// restored by deserialization with a null field.
				if (usingNamespaces == null)
				{
					usingNamespaces = new NamespaceCollection();
				}
				return usingNamespaces;
			}
			set
			{
				// Null is rejected here so the getter's lazy creation stays the only way the field
				// is filled.
				AssertProperty(value != null, "UsingNamespaces");
				usingNamespaces = value;
			}
		}

		/// <summary>
		/// Определяет, что свойство <see cref="Text"/> содержит что-либо (не <see cref="string.Empty"/>,
		/// и не состоит только из символов-пробелов).
		/// </summary>
		/// <value>
		/// Значение <c>True</c> определяет, что свойство <see cref="Text"/> содержит что-либо,
		/// <c>False</c> - содержит только символы-пробелы или является null или <see cref="string.Empty"/>.
		/// </value>
		public bool TextIsDefined { get { return ModelRules.PropertyIsValidNotWhitespaceString(Text); } }

		/// <summary>
		/// Определяет, что свойство <see cref="Text"/> изменилось с момента последней проверки.
		/// </summary>
		/// <value>
		/// Значение <c>True</c> определяет, что свойство <see cref="Text"/> сменило значение.
		/// </value>
		/// <remarks>
		/// Последняя проверка показана в свойстве <see cref="LastCheckingResults"/>.
		/// </remarks>
		public bool TextIsChanged { get { return textIsChanged; } }

		/// <summary>
		/// Содержит результаты последней проверки.
		/// </summary>
		/// <value>Результаты последней проверки.</value>
		public CodeCheckerResults LastCheckingResults { get { return lastCheckingResults; } }

		#endregion

		#region Методы.

		/// <summary>
		/// Проводит созидание блока детального анализа кода.
		/// </summary>
		private void setupCodeBlock()
		{
			// Инициируем codeBlock, установив временное свойство SourceCode в string.Empty.
			codeBlock = new CodeCSharpBlock(string.Empty, template);
		}

		/// <summary>
		/// Проверяет результаты <see cref="CodeChecker"/> на содержание информации об ошибках и передает эту информацию в
		/// <paramref name="arguments"/>, если есть необходимость.
		/// </summary>
		/// <param name="results"><see cref="CodeChecker"/> для проверки на содержание информации об ошибках.</param>
		/// <param name="arguments">Аргументы верификации, в которые может помещаться информация о возникших ошибках.</param>
		private void AssertCheckerResults(CodeCheckerResults results, VerificationArguments arguments)
		{
			// Если результат проверки неудачный,
			if (!results.IsSuccess)
			{
				// добавляем информцию о ошибке верификации в arguments.
				arguments.AddItem(
					VerificationItemType.Error,
					new VerificationCodeCheckerInfoItem(results, GetObjectData())
				);
			}
		}

		#endregion

		/// <summary>
		/// Создает экземпляр <see cref="Statement"/>.
		/// </summary>
		/// <param name="template">Init. <see cref="CodeObject.Template"/>.</param>
		protected Statement(string template)
		{
			// The template has to be set before setupCodeBlock runs, because that method passes it
			// into the new block.
			this.template = template;

			// Инициируем codeBlock, установив временное свойство SourceCode в string.Empty.
			setupCodeBlock();
		}

		/// <summary>
		/// Определяет методику проверки модели.
		/// </summary>
		/// <param name="arguments">Аргументы верификации, в которые может помещаться информация о возникших ошибках.</param>
		protected sealed override void verify(VerificationArguments arguments)
		{
			// Определяем, что свойство Text присвоено.
			bool textPropertyIsNotNull = Text != null;
			// Которую выполняем проверку и передачу определенной информации аргументам верификации как ошибки.
			VerifyProperty(
				textPropertyIsNotNull, "Text", VerificationItemType.Error, arguments
			);

			// The whitespace warning only makes sense once the null case has already been reported
			// as an error.
			if (textPropertyIsNotNull)
			{
				// Выполняем проверку и передачу определенной информации аргументам верификации как предупреждения,
				// если условия не соблюдаются.
				VerifyProperty(
					TextIsDefined,
					"Text",
					VerificationItemType.Warning,
					arguments,
					"Выражение не определяет никакой функциональности и будет использовать поведение по умолчанию. " +
						"Следует удалить выражение, чтобы добиться такого же эффекта."
				);
			}

			// codeBlock is not serialized, so after deserialization it is null and has to be
			// rebuilt before use.
			if (!codeBlockIsSet)
			{
				// A rebuilt block has no source and any earlier results are lost, so a non-null
				// Text is treated as changed and checked again.
				setupCodeBlock();
				// Set after setupCodeBlock so the flag reflects the fresh block; a null Text is
				// not checked, which keeps a null string out of the block.
				textIsChanged = Text != null;
			}

			// Если свойство Text изменилось с момента последней проверки,
			if (textIsChanged)
			{
				// синхронизируем Text с блоком кода codeBlock.
				codeBlock.SourceString = Text;
				// Производим проверку codeBlock.
				var tempResults = codeBlock.Check(CodeBlockCheckMode.CheckScopes);
				// Записываем результаты текущей проверки в lastCheckingResults.
				lastCheckingResults = tempResults;
				// Сбрасываем признак того, что текст был изменен.
				textIsChanged = false;
				// Передаем информацию об ошибках codeBlock в аргументы верификации.
				AssertCheckerResults(tempResults, arguments);
			}
			else if (lastCheckingResults != null)
			{
				// В ином случае передаем информацию о последних результатах проверки codeBlock в аргументы верификации,
				// если этот результат сохранен.
				AssertCheckerResults(lastCheckingResults, arguments);
			}
		}

		#region Инварианты объекта.

		/// <summary>
		/// Проверяет состояние объекта.
		/// </summary>
		/// <remarks><para> Использует подход Object Invariants 2.25 Code Contracts.
		/// См. статью по адресу: http://channel9.msdn.com/Wikis/C9Lounge/Code_Contracts#section2.25 </para>
		/// <para> Этот метод описывает контракты объекта.
		/// См. статью по адресу: http://msdn.microsoft.com/ru-ru/library/system.diagnostics.contracts.contract.objectinvariant.aspx
		/// </para></remarks>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		[DebuggerNonUserCode, Conditional("CONTRACTS_FULL")]
		private void ObjectInvariant()
		{
		}

		#endregion
	}
}
