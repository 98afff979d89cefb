using System;
using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Представляет результат работы проверялиета кода.
    /// </summary>
    public sealed class CodeCheckerResults : ICodeContainer
    {
        private void construct(CodeCheckerOptions options, string sourceString, string initialString, string initialStringWithoutComments, int errorIndex, CodeCheckerExpectedChar expectedChar)
        {
            // Options and sourceString are required; the two initial strings may be null and then
            // fall back to SourceString.
            if (options == null) { throw new ArgumentNullException("options"); }
            if (sourceString == null) { throw new ArgumentNullException("sourceString"); }

            // Options are copied through the two-argument constructor rather than stored as given.
            Options = new CodeCheckerOptions(options, true);

            SourceString = sourceString;

            if (initialString != null) { InitialString = initialString; }
            else { InitialString = SourceString; }

            if (initialStringWithoutComments != null) { InitialStringWithoutComments = initialStringWithoutComments; }
            else { InitialStringWithoutComments = SourceString; }

            ErrorIndex = errorIndex;

            if (expectedChar == null) { expectedChar = new CodeCheckerExpectedChar(); }
            // A successful result must not carry an expected closing character; an error result
            // may carry one or none.
            if (IsSuccess && expectedChar.HasValue) {
                throw new ArgumentException(string.Format("Поле expectedChar.CharType имеет неверное значение {0}.", expectedChar.CharType), "expectedChar");
            }
            ExpectedChar = expectedChar;

            // An error index at or past the end means the input ended with unclosed brackets or
            // quotes, so there is no offending character to report.
            if (!IsSuccess && ErrorIndex < SourceString.Length) { ErrorChar = SourceString[ErrorIndex]; }
            else { ErrorChar = null; }

            // The message is built last because it reads IsSuccess, ErrorChar, ExpectedChar and
            // InitialString, all set above.
            constructMessage();
        }

        private void constructMessage()
        {
            // Previews are capped at 30 characters with line ends shown as spaces, so messages
            // stay on one line.
            PreviewString = new CodeTextPreview(InitialString, 30, ' ').GetPreview();

            string message;
            if (IsSuccess) {
                message = string.Format("Все скобки и кавычки в строке расставлены правильно: \"{0}\".", PreviewString);
            }
            else {
                if (ErrorChar != null) {
                    message = string.Format("Неверный символ '{0}' на позиции {1} в строке \"{2}\".", new CodeCharConverter(ErrorChar.Value).ToString(), ErrorIndex, PreviewString);
                }
                else {
                    message = string.Format("Не все скобки или кавычки были закрыты в строке \"{0}\".", PreviewString);
                }
            }

            string expectedCharDescription;
            if (ExpectedChar.HasValue) {
                // Any expected type other than Quote is described as a bracket.
                expectedCharDescription = ExpectedChar.CharType == CodeCheckerCharType.Quote ? "закрывающая кавычка" : "закрывающая скобка";
                message += string.Format(" Ожидается {0} '{1}'.", expectedCharDescription, ExpectedChar.ToString());
            }

            Message = message;
        }

        private void getRegionsAddToResults(List<CodeRegionSearchResult> results, CodeRegion[] items, CodeRegionType regionType)
        {
            foreach (CodeRegion codeRegion in items) {
                results.Add(new CodeRegionSearchResult(codeRegion, regionType));
            }
        }

        /// <summary>
        /// Возвращает укороченное представление значения свойства <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.InitialString"/> для сообщений.
        /// </summary>
        public string PreviewString { get; private set; }

        /// <summary>
        /// Возвращает сообщение.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Получает исходный код в виде строки, на основе которого получены результаты проверки кода.
        /// </summary>
        public string SourceString { get; private set; }

        /// <summary>
        /// Получает исходную строку, которую передавали для проверки. Если при создании экземпляра класса <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults"/> был задан
        /// аргумент <c>initialString</c> со значением, не <c>null</c>, то данное свойство будет иметь значение равным <c>initialString</c>.
        /// </summary>
        public string InitialString { get; private set; }

        /// <summary>
        /// Получает исходную строку, которую передавали для проверки кода без комментариев. Если при создании экземпляра класса <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults"/>
        /// был задан аргумент <c>initialStringWithoutComments</c> со значением, не <c>null</c>, то данное свойство будет иметь значение равным <c>initialStringWithoutComments</c>.
        /// </summary>
        public string InitialStringWithoutComments { get; private set; }

        /// <summary>
        /// Получает индекс ошибки в исходном коде. Если возвращается <c>-1</c>, то ошибки не было, иначе, значение возвращается равным
        /// положительному индексу первой обнаруженной ошибки в поданной на вход коду строке.
        /// </summary>
        public int ErrorIndex { get; private set; }

        /// <summary>
        /// Получает неверный символ в исходном коде.
        /// </summary>
        public char? ErrorChar { get; private set; }

        /// <summary>
        /// Получает ожидаемый закрывающий знак для вложенной структуры.
        /// </summary>
        public CodeCheckerExpectedChar ExpectedChar { get; private set; }

        /// <summary>
        /// Получает настройки проверяльщика кода, которые использовались для проверки исходного кода.
        /// </summary>
        public CodeCheckerOptions Options { get; private set; }

        /// <summary>
        /// Получает найденные участки кода для выполнения над ними предопределенных действий.
        /// </summary>
        public CodeCheckerRegions Regions { get; private set; }

        /// <summary>
        /// Возвращает значение, определящее, была ли успешной проверка. Если это свойство возвращает true, то значение
        /// <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.ErrorIndex"/> равно <c>-1</c>.
        /// </summary>
        public bool IsSuccess { get { return ErrorIndex < 0; } }

        /// <summary>
        /// Возвращает значение, определящее, отличается ли исходная строка <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.InitialString"/>
        /// от исходного кода <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.SourceString"/>.
        /// </summary>
        public bool IsSourceChanged { get { return InitialString != SourceString; } }

        /// <summary>
        /// Возвращает значение, определящее, заменялись ли комментарии в строке. Если это свойство возвращает true, то скорее всего,
        /// вы хотели бы использовать значение свойства <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.InitialStringWithoutComments"/>
        /// вместо свойства <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.InitialString"/>.
        /// </summary>
        public bool IsCommentsRemoved { get { return InitialStringWithoutComments != InitialString; } }

        /// <summary>
        /// Создает и возвращает новый экземпляр класса <see cref="CodeCheckerResults"/>.
        /// Используется для нахождения знаков ошибки ввода.
        /// </summary>
        public CodeCheckerResults(CodeCheckerOptions options, string sourceString, string initialString, string initialStringWithoutComments, int errorIndex, CodeCheckerExpectedChar expectedChar = null, CodeCheckerRegions regions = null)
        {
            construct(options, sourceString, initialString, initialStringWithoutComments, errorIndex, expectedChar);
            if (IsSuccess) {
                // Regions are kept only on success; on failure any regions passed in are dropped
                // and an empty set is stored.
                Regions = new CodeCheckerRegions(regions, true);
            }
            else {
                Regions = new CodeCheckerRegions(null, true);
            }
        }

        /// <summary>
        /// Создает и возвращает новый экземпляр класса <see cref="CodeCheckerResults"/>.
        /// Используется для нахождения всех положений скобок и кавычек.
        /// </summary>
        public CodeCheckerResults(CodeCheckerOptions options, string sourceString, string initialString = null, string initialStringWithoutComments = null, CodeCheckerRegions regions = null)
        {
            // This overload always reports success, with error index -1 and no expected character.
            construct(options, sourceString, initialString, initialStringWithoutComments, -1, null);
            Regions = new CodeCheckerRegions(regions, true);
        }

        /// <summary>
        /// Возвращает подстроку в исходной строке <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.InitialString"/>,
        /// которая содержится в заданном участке.
        /// </summary>
        public string GetSubstring(CodeRegion region)
        {
            // Regions index into InitialString, not into SourceString or the copy with comments
            // removed.
            return region.GetSubstring(InitialString);
        }

        /// <summary>
        /// Находит все переменные в исходном коде <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.SourceString"/> и возвращает результаты этой операции.
        /// </summary>
        public CodeVarFinderResults FindVars(string varPrefix = "$")
        {
            // Variables are searched in SourceString, unlike GetSubstring, which reads
            // InitialString.
            return CodeVarFinder.FindCSharpVars(SourceString, varPrefix);
        }

        /// <summary>
        /// Возвращает значение свойства <see cref="Ralsavel.Core.SourceCode.CodeCheckerResults.Message"/>.
        /// </summary>
        public override string ToString()
        {
            return Message;
        }
    }
}
