using System;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Представляет исходный код с возможностью укоротить его и произвести различные замены.
    /// </summary>
    public sealed class CodeTextPreview : ICodeContainer
    {
        private string sourceString;
        private int maxLength;

        /// <summary>
        /// Получает или задает значение true, указывающее, что истинное значение свойства <see cref="Ralsavel.Core.SourceCode.CodeTextPreview.EndOfLineReplacer"/>
        /// и будет символом конца строки, присвоенным этому свойству в последнюю очередь, false - указывающее, что истинное значение свойства
        /// <see cref="Ralsavel.Core.SourceCode.CodeTextPreview.EndOfLineReplacer"/> должно быть равно <c>null</c>.
        /// </summary>
        public bool ReplaceEndOfLine
        {
            // ReplaceEndOfLine has no storage of its own; it mirrors whether EndOfLineReplacer
            // holds a value.
            get { return EndOfLineReplacer.HasValue; }
            set
            {
                // Setting true always resets the replacer to a space, discarding any other
                // character set earlier.
                if (value) { EndOfLineReplacer = ' '; }
                else { EndOfLineReplacer = null; }
            }
        }

        /// <summary>
        /// Получает или задает символ, на который следует заменить все символы новых строк. Если это свойство равно <c>null</c>,
        /// эта функция просмотра исходного кода игнорирует замену конца строк исходного кода.
        /// </summary>
        public char? EndOfLineReplacer { get; set; }

        /// <summary>
        /// Получает или задает максимальную длину просмотра исходного кода. Если это свойство равно <c>0</c>, то длина просмотра
        /// исходного кода будет равна длине исходной строки; если попытка присвоить системе отрицательные число или <c>0</c>,
        /// то присваивание будет успешным, но фактическое значение будет равно <c>0</c>. Если попытка присвоит свойству число,
        /// которое меньше 4, то будет вызвано исключение <see cref="System.ArgumentException"/>.
        /// </summary>
        /// <exception cref="ArgumentException">Длина свойства меньше 4, но не 0.</exception>
        public int MaxLength
        {
            get { return maxLength; }
            set
            {
                // Zero and negatives both mean no length limit.
                if (value <= 0) {
                    maxLength = 0; // остальные значения <= 0 конвертируем в ноль
                    return;
                }

                // The limit must leave room for the three-dot suffix plus at least one source
                // character, so 1 to 3 are rejected.
                if (value < 4) {
                    throw new ArgumentException(string.Format("Попытка установить свойство MaxLength слишком малым числом: {0}.", value), "MaxLength");
                }

                maxLength = value;
            }
        }

        public string SourceString
        {
            get { return sourceString; }
            set
            {
                if (value == null) { throw new ArgumentNullException("SourceString"); }

                sourceString = value;
            }
        }

        public CodeTextPreview(string sourceString, int maxLength = 0, char? endOfLineReplacer = ' ')
        {
            // Setters run in the constructor so the same null and range checks apply to
            // constructor arguments.
            SourceString = sourceString;
            MaxLength = maxLength;
            EndOfLineReplacer = endOfLineReplacer;
        }

        /// <summary>
        /// Выполняет сокращение и замены исходного кода заданными способами и возвращает преобразованный исходный код.
        /// </summary>
        public string GetPreview()
        {
            string preview;

            // Three characters are reserved for "...", e.g. MaxLength 30 keeps 27 source
            // characters plus the dots, 30 in total.
            int editedMaxLength = MaxLength - 3;
            // The limit applies only when the text is longer; a string of exactly MaxLength
            // characters is returned whole.
            if (MaxLength != 0 && SourceString.Length > MaxLength) {
                preview = SourceString.Substring(0, editedMaxLength) + "...";
            }
            else {
                preview = SourceString;
            }

            // Truncation happens before line-end replacement, so a "\r\n" pair counts as two
            // characters toward the limit yet becomes one replacer character.
            if (ReplaceEndOfLine) {
                char c = EndOfLineReplacer.Value;
                // "\r\n" is replaced first so a Windows line end becomes a single replacer
                // character rather than two; a lone '\r' is left as is.
                return preview.Replace("\r\n", c.ToString()).Replace('\n', c);
            }
            else {
                return preview;
            }
        }

        /// <summary>
        /// Возвращает строковое представление этого экземпляра. Эквивалентно методу <see cref="Ralsavel.Core.SourceCode.CodeTextPreview.GetPreview"/>.
        /// </summary>
        public override string ToString()
        {
            return GetPreview();
        }
    }
}
