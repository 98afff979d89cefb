using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Security.Permissions;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Abstract <b>source code block</b>, which contains the source code
    /// </summary>
    public abstract class CodeBlock : ICodeContainer, IResettable
    {
        /// <summary>
        /// template stays null until the constructor assigns Template; after that it is never null,
        /// because the setter turns null into an empty string.
        /// </summary>
        private string sourceString, template;
        public ObjectCollection<string> UsingNamespaces { get; private set; }

        #region Properties
        /// <summary>
        /// Initial string, which was passed in the constructor
        /// </summary>
        public string InitialSourceString { get; private set; }

        protected CodeDomProvider CodeProvider
        {
            get;
            private set;
        }

        /// <summary>
        /// <b>true</b> if one or more formatting character "{0}" is was found in code template, otherwise <b>false</b>
        /// </summary>
        public bool UsingTemplate
        {
            get;
            private set;
        }

        /// <summary>
        /// Resulting code, compiled by CodeDom provider from SourceString
        /// </summary>
        public CodeCompileUnit CompiledCode
        {
            get;
            protected set;
        }

        /// <summary>
        /// true if the code is compiled, otherwise false
        /// </summary>
        public bool IsCompiled
        {
            get
            {
                return CompiledCode != null;
            }
        }

        /// <summary>
        /// true, if code string block's SourceString is empty, otherwise false
        /// </summary>
        public bool IsSourceEmpty
        {
            get
            {
                return SourceString.Length == 0;
            }
        }

        /// <summary>
        /// Every "{0}" in the template is replaced with SourceString. Other braces are not touched,
        /// because this is a plain Replace and not string.Format. For example, template "class A {
        /// {0} }" with source "x();" gives "class A { x(); }". Without a "{0}" the template is
        /// ignored.
        /// </summary>
        private string getSourceCode()
        {
            if (UsingTemplate)
            {
                return Template.Replace("{0}", SourceString);
            }
            else
            {
                return SourceString;
            }
        }

        public string SourceString
        {
            get
            {
                return sourceString;
            }
            set
            {
                // Null is rejected so that IsSourceEmpty, GetSourceCode and the comment removal
                // can rely on a non-null string.
                if (value == null)
                {
                    throw new ArgumentNullException("SourceString");
                }

                // Assigning an equal string keeps CompiledCode. Only a real change discards it.
                // The first assignment always stores, because sourceString starts as null.
                if (!value.Equals(sourceString))
                {
                    sourceString = value;
                    // Сбрасываем результат компилирования кода, так как исходный код был изменен
                    CompiledCode = null;
                }
            }
        }

        /// <summary>
        /// Code block template. Formatting character "{0}" matches substituted "SourceString"
        /// </summary>
        public string Template
        {
            get
            {
                return template;
            }
            set
            {
                // Если передается null, то используем пустую строку
                string t = value ?? string.Empty;
                
                // Если выражение было изменено
                if (!t.Equals(template))
                {
                    template = t;
                    // UsingTemplate is recomputed only when the template actually changes, so it
                    // always matches the stored template.
                    UsingTemplate = template.Contains("{0}");
                    CompiledCode = null;
                }
            }
        }

        /// <summary>
        /// Regular expression to match code single-line comment. Code class may not contain comments if RemoveComments() method called before .
        /// </summary>
        public static Regex SingleLineComment
        {
            get
            {
                return singleLineComment;
            }
        }
        /// <summary>
        /// The "comment" group excludes the character before "//", so removing the group leaves
        /// that character in place. The "//" must be at line start or follow a character other than
        /// '/'. After "//" must come a character other than '/' or a line feed, another "//", or
        /// the end of the line. So "///x" is not matched, while "////x" is. The lazy ".*?" with
        /// Multiline stops at the end of the current line.
        /// </summary>
        private static Regex singleLineComment = new Regex(@"(^|[^/])(?<comment>//([^/\n]|//|$).*?)$", RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        /// <summary>
        /// Regular expression to match code multi-line comment. Code class may not contain comments if RemoveComments() method called before .
        /// </summary>
        public static Regex MultiLineComment
        {
            get
            {
                return multiLineComment;
            }
        }
        private static Regex multiLineComment = new Regex(@"(?<comment>/\*.*?(\*/|$))", RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.Singleline);
        #endregion

        #region Explicit Conversions
        public static explicit operator string(CodeBlock block)
        {
            return block.GetSourceCode();
        }
        #endregion

        #region Constructors
        /// <summary>
        /// SourceString is assigned before InitialSourceString, so a null source throws before any
        /// state is recorded. InitialSourceString then holds the value that Reset restores.
        /// </summary>
        protected CodeBlock(CodeDomProvider codeProvider, string sourceString, string template)
        {
            if (codeProvider == null)
            {
                throw new ArgumentNullException("codeProvider");
            }

            this.CodeProvider = codeProvider;
            this.SourceString = sourceString;
            this.InitialSourceString = this.SourceString;
            this.Template = template;
            this.UsingNamespaces = new UniqueObjectCollection<string>();
        }
        #endregion

        /// <summary>
        /// Compiles SourceString value, which containing before by Template (if no any formatting characters found in Template), in CompiledCode
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public void Compile()
        {
            // The text parsed is the template-merged source with the using directives prepended,
            // not SourceString alone.
            string sourceCode = this.GetSourceCode();
            Console.WriteLine(sourceCode);
            CodeCompileUnit compiledCode;
            using(CodeStream cs = new CodeStream(sourceCode))
            {
                // If Parse throws, CompiledCode keeps its previous value, because the assignment
                // below is never reached.
                compiledCode = this.CodeProvider.Parse(cs.Reader);
            }
            this.CompiledCode = compiledCode;
        }
        public string GetSourceCode()
        {
            string source = this.getSourceCode();
            // The capacity is only an estimate of about 50 characters per using directive. The
            // builder grows if that is too small.
            StringBuilder builder = new StringBuilder(source.Length + this.UsingNamespaces.Count * 50);
            // Добавляем директивы
            foreach (string ns in this.UsingNamespaces)
            {
                // Directives come first, one per line, in the order of UsingNamespaces.
                builder.AppendLine(this.getUsingDirective(ns));
            }

            // Добавляем исходный код
            builder.Append(source.Trim());
            return builder.ToString();
        }
        /// <summary>
        /// After each removal the match restarts from the beginning of the shortened string,
        /// because offsets shift. Each match removes at least two characters, so the loop ends. The
        /// ref argument is written only when something was removed.
        /// </summary>
        protected static bool RemoveComments(ref string sourceString, Regex commentRegex)
        {
            string s = sourceString;
            bool removed = false;
            while (s.Length > 0)
            {
                Group match = commentRegex.Match(s).Groups["comment"];

                // если регулярное выражение ничего не обнаружило, то заканчиваем выполнение метода
                if (!match.Success)
                {
                    break;
                }

                // удаляем комментарий
                s = s.Remove(match.Index, match.Length);
                removed = true;
            }

            if (removed)
            {
                sourceString = s;
            }
            return removed;
        }

        /// <summary>
        /// Removes the comments from the SourceString using provided comment regular expression. Удаляет комментарии из SourceString в соответствии с заданным регулярным выражением. Если не задано регулярное выражение, то комментарии не удаляются.
        /// </summary>
        /// <param name="commentRegex">Comment regular expression. Регулярное выражение для удаления комментариев.</param>
        /// <returns>Returns <b>true</b> if comments have been deleted, otherwise <b>false</b>. Возвращает <b>true</b>, если комментарии были удалены, иначе - <b>false</b>.</returns>
        public bool RemoveComments(Regex commentRegex)
        {
            // Делаем копию исходной строки блока
            string s = this.SourceString;

            // Если комментарии были удалены - заменяем исходную строку блока
            if(RemoveComments(ref s, commentRegex))
            {
                // The setter is used so that CompiledCode is discarded for the changed source.
                this.SourceString = s;
                return true;
            }
            else
            {
                return false;
            }
        }
        protected abstract CodeDirectiveExtractorResults extractConstDirectives(string sourceString);
        protected abstract CodeDirectiveExtractorResults extractUsingDirectives(string sourceString);
        protected abstract string getUsingDirective(string item);
        protected abstract CodeChecker getCodeChecker(string sourceString, CodeCheckerOptions options);
        protected abstract CodeDomProvider getCodeProvider();
        /// <summary>
        /// The checker sees the raw SourceString, not the template-merged text or the using
        /// directives.
        /// </summary>
        public CodeCheckerResults Check(CodeBlockCheckMode checkMode, CodeCheckerOptions options = null)
        {
            // получаем проверщик исходного кода
            CodeChecker checker = this.getCodeChecker(this.SourceString, options);
            switch (checkMode)
            {
                // Производим обычную проверку
                case CodeBlockCheckMode.CheckScopes:
                    CodeCheckerResults result = checker.Check();
                    return result;
                // Производим проверку с удалением комментариев
                case CodeBlockCheckMode.RemoveComments:
                    // Comment-removal mode is switched on after the checker is created, so it
                    // overrides whatever the passed options held. The source is replaced only when
                    // the check succeeds; on failure SourceString stays as it was.
                    checker.Options.RemoveCommentsMode = true;
                    CodeCheckerResults removeCommentsResult = checker.Check();
                    if (removeCommentsResult.IsSuccess)
                    {
                        this.SourceString = removeCommentsResult.InitialStringWithoutComments;
                    }
                    return removeCommentsResult;
                // Производим проверку с преобразованием строки
                default:
                    checker.Options.RemoveCommentsMode = true;
                    CodeCheckerResults transformResult = checker.Check();
                    if (transformResult.IsSuccess)
                    {
                        this.SourceString = transformResult.InitialStringWithoutComments;
                    }
                    return transformResult;
            }
        }
        public CodeCheckerResults Check(CodeBlockCheckMode checkMode, char quoteSubstituteChar, bool absorbLinesMode = false)
        {
            // absorbLinesMode and quoteSubstituteChar are wrapped into a new options object, and
            // the first overload does the work.
            return Check(checkMode, new CodeCheckerOptions(true, absorbLinesMode, quoteSubstituteChar, null));
        }

        protected abstract CodeVarFinderResults findVars(string sourceString, string varPrefix);
        /// <summary>
        /// Searches variables in SourceString.
        /// </summary>
        /// <param name="varPrefix">Variable prefix. Default: "$".</param>
        /// <returns>CodeVarFinderResults object containing informtion of the variables found. Объект, содержащий информацию о найденных переменных.</returns>
        public CodeVarFinderResults FindVars(string varPrefix = "$")
        {
            return findVars(SourceString, varPrefix);
        }

        /// <summary>
        /// Replaces variables found in the source string.
        /// </summary>
        /// <param name="replacerTemplate">Replacer template. Default: "{0}".</param>
        /// <param name="varPrefix">Variable prefix. Default: "$".</param>
        /// <returns>CodeVarFinderResults object containing informtion of the variables found. Объект, содержащий информацию о найденных переменных.</returns>
        public CodeVarFinderResults FindAndReplaceVars(string replacerTemplate = "{0}", string varPrefix = "$")
        {
            // Производим поиск переменных
            CodeVarFinderResults foundVars = this.FindVars(varPrefix);
            // Получаем исходную строку с замененными именами переменных
            this.SourceString = foundVars.ReplaceVars(this.SourceString, replacerTemplate);

            return foundVars;
        }

        /// <summary>
        /// Возвращает строку для предварительного просмотра кода (превью).
        /// </summary>
        /// <param name="maxLength">Максимальная длина возвращаемой строки.</param>
        /// <returns>Строка для предварительного просмотра кода. Длина строки будет не больше <paramref name="maxLength"/> символов. Если строка сокращена, то она будет заканчиваться на "...".</returns>
        public string GetPreview(int maxLength)
        {
            // создаем модификатор строки
            CodeTextPreview sm = new CodeTextPreview(SourceString, maxLength, ' ');
            // получаем результат
            string result = sm.GetPreview();
            // возвращаем результат
            return result;
        }

        /// <summary>
        /// Производит извлечение директив using из текста кода.
        /// </summary>
        /// <returns>Результат извлечения директив. Значение свойства <see cref="CodeDirectiveExtractorResults.SourceString"/> будет содержать код без директив using.</returns>
        public CodeDirectiveExtractorResults ExtractUsingDirectives()
        {
            // Namespaces are added before the source is replaced, so GetSourceCode later emits
            // them as directives ahead of the stripped source.
            CodeDirectiveExtractorResults results = extractUsingDirectives(SourceString);

            foreach (string item in results.Values)
            {
                UsingNamespaces.Add(item);
            }

            // Заменяем исходную строку
            SourceString = results.SourceString;
            return results;
        }

        public CodeDirectiveExtractorResults ExtractConstDirectives()
        {
            CodeDirectiveExtractorResults results = extractConstDirectives(SourceString);

            // Заменяем исходную строку
            SourceString = results.SourceString;
            return results;
        }

        public override string ToString()
        {
            return SourceString;
        }

        /// <summary>
        /// Сбрасывает код к исходному состоянию - свойству <see cref="InitialSourceString"/>.
        /// </summary>
        public void Reset()
        {
            // Only the source is restored. The template and the collected UsingNamespaces are
            // kept. CompiledCode is discarded if the source differs from the initial one.
            SourceString = InitialSourceString;
        }
    }
}
