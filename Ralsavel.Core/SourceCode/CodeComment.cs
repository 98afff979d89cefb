using System;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Представляет комментарий к исходному коду.
    /// Содержит методы для распознавания комментариев.
    /// </summary>
    public class CodeComment
    {
        /// <summary>
        /// Получает значение, которое загружено в текущий экземпляр.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Получает длину комментария.
        /// </summary>
        public int Length { get { return Value.Length; } }

        /// <summary>
        /// Получает значение исключительного комментария.
        /// </summary>
        public CodeComment ExceptionComment { get; private set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.CodeComment"/> с заданными значениями свойств <see cref="Ralsavel.Core.SourceCode.CodeComment.Value"/>
        /// и <see cref="Ralsavel.Core.SourceCode.CodeComment.ExceptionComment"/>.
        /// </summary>
        /// <param name="value">Строковое значение комментария</param>
        /// <exception cref="ArgumentNullException">Значение <paramref name="value"/> не может быть равным <c>null</c>.</exception>
        /// <exception cref="ArgumentException">Значение <paramref name="value"/> не может быть пустой строкой</exception>
        public CodeComment(string value, CodeComment exceptionComment = null)
        {
            // An empty value is rejected because StartsWith returns false for an empty comment, so
            // it could never match anything.
            if (value == null) { throw new ArgumentNullException("value"); }
            if (value.Length == 0) { throw new ArgumentException("Значение свойства Value не может быть пустой строкой.", "value"); }

            Value = value;
            ExceptionComment = exceptionComment;
        }

        /// <summary>
        /// Возвращает значение, показывающее, является ли подстрока в <paramref name="sourceString"/>, начинающаяся в позиции
        /// <paramref name="position"/> комментарием.
        /// </summary>
        public bool EqualsWithString(string sourceString, int position = 0, CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal)
        {
            if (sourceString == null) { return false; }

            // A match on the exception comment at the same position vetoes the match, for example
            // to keep a longer token from being read as this comment.
            if (ExceptionComment != null && ExceptionComment.EqualsWithString(sourceString, position, equalsType)) { return false; }

            return equalsWithString(sourceString, position, equalsType);
        }

        /// <summary>
        /// Derived classes override this to change matching; the null check and exception veto in
        /// EqualsWithString still run first.
        /// </summary>
        protected virtual bool equalsWithString(string sourceString, int position, CodeCommentEqualsType equalsType)
        {
            return StartsWith(sourceString, position, Value);
        }

        /// <summary>
        /// С заданными значениями свойств создает и возвращает новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.CodeComment"/>.
        /// </summary>
        public static CodeComment Create(string value, string exceptionComment = null)
        {
            if (exceptionComment == null) {
                return new CodeComment(value);
            }
            else {
                return new CodeComment(value, new CodeComment(exceptionComment));
            }
        }

        /// <summary>
        /// Возвращает значение, показывающее, является ли подстрока в <paramref name="sourceString"/>, начинающаяся в позиции
        /// <paramref name="position"/> комментарием, при этом не учитывается экземпляр исключительного комментария.
        /// </summary>
        public static bool StartsWith(string sourceString, int position, string comment)
        {
            // A negative position or null input counts as no match rather than an error.
            if (sourceString == null || comment == null || position < 0) {
                return false;
            }

            int commentLength = comment.Length;
            if (commentLength == 0) { return false; }

            // A comment running past the end of the source is no match, which also keeps Substring
            // from throwing.
            if (position + commentLength > sourceString.Length) {
                return false;
            }

            string subString = sourceString.Substring(position, commentLength);

            // string.Equals here is ordinal and case-sensitive.
            return subString.Equals(comment);
        }

        /// <summary>
        /// Получает значение, определяющее, имеет ли текущий экземпляр класса <see cref="Ralsavel.Core.SourceCode.CodeComment"/> эквивалентное значение с другим объектом.
        /// </summary>
        /// <param name="obj">Объект, который необходимо сравнить с текущим экземпляром класса. Может иметь значение <c>null</c>,
        /// <see cref="System.String"/> или <see cref="Ralsavel.Core.SourceCode.CodeComment"/>.</param>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null)) { return false; }

            // A string compares as matching this comment at position 0, so Equals with a string is
            // asymmetric: the string's Equals never returns true for a CodeComment.
            string str = obj as string;
            if (str != null) {
                return EqualsWithString(str);
            }

            CodeComment comment = obj as CodeComment;

            // Exception comments are compared by reference, so two instances built separately with
            // equal exception values are not equal.
            return
                comment != null
                && Value.Equals(comment.Value)
                && ExceptionComment == comment.ExceptionComment
                ;
        }

        /// <summary>
        /// Возвращает хэш-код для текущего экземпляра класса <see cref="Ralsavel.Core.SourceCode.CodeComment"/>.
        /// </summary>
        public override int GetHashCode()
        {
            // Only Value is hashed, which stays consistent with Equals because equal instances
            // must share Value.
            return Value.GetHashCode();
        }

        /// <summary>
        /// Возвращает строковое представление состояния текущего экземпляра класса <see cref="Ralsavel.Core.SourceCode.CodeComment"/>.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }
}
