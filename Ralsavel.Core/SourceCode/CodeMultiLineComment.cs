using System;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Представляет комментарий к исходному коду, который состоит из двух частей: левой и правой.
    /// Многострочный комментарий.
    /// </summary>
    public sealed class CodeMultiLineComment
    {
        /// <summary>
        /// Получает левый комментарий.
        /// </summary>
        public CodeComment LeftScopeComment { get; private set; }

        /// <summary>
        /// Получает правый комментарий.
        /// </summary>
        public CodeComment RightScopeComment { get; private set; }

        /// <summary>
        /// Получает левый комментарий.
        /// </summary>
        public string LeftScope { get { return LeftScopeComment.Value; } }

        /// <summary>
        /// Получает правый комментарий.
        /// </summary>
        public string RightScope { get { return RightScopeComment.Value; } }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.CodeMultiLineComment"/> с заданными значениями свойств <see cref="Ralsavel.Core.SourceCode.CodeMultiLineComment.LeftScopeComment"/>
        /// и <see cref="Ralsavel.Core.SourceCode.CodeMultiLineComment.RightScopeComment"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException">Значение <paramref name="leftScope"/> не может быть равным <c>null</c>.<br/>
        /// -или-<br/>
        /// Значение <paramref name="rightScope"/> не может быть равным <c>null</c>.</exception>
        public CodeMultiLineComment(CodeComment leftScope, CodeComment rightScope)
        {
            // Both scopes are required; the properties LeftScope and RightScope read .Value
            // without a null check, so a null here would only surface later.
            if (leftScope == null) { throw new ArgumentNullException("leftScope"); }
            if (rightScope == null) { throw new ArgumentNullException("rightScope"); }

            LeftScopeComment = leftScope;
            RightScopeComment = rightScope;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.CodeMultiLineComment"/>, создавая экземпляры
        /// <see cref="Ralsavel.Core.SourceCode.CodeComment"/> из заданных значений.
        /// </summary>
        /// <exception cref="ArgumentNullException">Значение <paramref name="leftScope"/> не может быть равным <c>null</c>.<br/>
        /// -или-<br/>
        /// Значение <paramref name="rightScope"/> не может быть равным <c>null</c>.</exception>
        public CodeMultiLineComment(string leftScope, string rightScope)
            : this(new CodeComment(leftScope), new CodeComment(rightScope))
        {

        }

        /// <summary>
        /// Возвращает значение, показывающее, является ли подстрока в <paramref name="sourceString"/> левым, правым, либо любым
        /// комментарием текущего экземпляра.
        /// </summary>
        public bool EqualsWithString(string sourceString, int position = 0, CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal, CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
        {
            if (sourceString == null) { return false; }

            // LeftScope and RightScope test one side only; any other value, including BothScopes,
            // falls to the default branch and accepts a match on either side.
            switch (compareType) {
                case CodeScopeCompareType.LeftScope:
                    return LeftScopeComment.EqualsWithString(sourceString, position, equalsType);

                case CodeScopeCompareType.RightScope:
                    return RightScopeComment.EqualsWithString(sourceString, position, equalsType);

                default:
                    // The left side is tried first and short-circuits, so the right side's
                    // exception comment is consulted only when the left side does not match.
                    return
                        LeftScopeComment.EqualsWithString(sourceString, position, equalsType)
                        || RightScopeComment.EqualsWithString(sourceString, position, equalsType)
                        ;
            }
        }

        /// <summary>
        /// Получает значение, определяющее, имеет ли текущий экземпляр класса <see cref="Ralsavel.Core.SourceCode.CodeMultiLineComment"/> эквивалентное значение с другим объектом.
        /// </summary>
        /// <param name="obj">Объект, который необходимо сравнить с текущим экземпляром класса.</param>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null)) { return false; }
            CodeMultiLineComment other = obj as CodeMultiLineComment;
            if (other == null) { return false; }

            return
                LeftScopeComment.Equals(other.LeftScopeComment)
                && RightScopeComment.Equals(other.RightScopeComment)
                ;
        }

        /// <summary>
        /// Возвращает хэш-код для текущего экземпляра класса <see cref="Ralsavel.Core.SourceCode.CodeMultiLineComment"/>.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR makes the hash symmetric, so swapped scopes hash the same; that is allowed
            // because Equals still tells them apart.
            return
                LeftScopeComment.GetHashCode()
                ^ RightScopeComment.GetHashCode()
                ;
        }

        /// <summary>
        /// Возвращает строковое представление состояния текущего экземпляра класса <see cref="Ralsavel.Core.SourceCode.CodeMultiLineComment"/>.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}...{1}", LeftScope, RightScope);
        }
    }
}
