using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using Ralsavel.Core.Collections;
using System.Security.Permissions;
using System.CodeDom;
using Ralsavel.Core.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Properties;
using Ralsavel.Core.Globalization;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Предоставляет инструментарий работы с исходным кодом,
    /// определяющего блок.
    /// </summary>
    public abstract class CodeBlock: ICodeContainer, IResettable
    {

        #region Comments


        /// <summary>
        /// Получает регулярное выражение комментариев исходного кода.
        /// </summary>
        public static Regex SingleLineComment
        {
            // These regular expressions are static, so every code block shares them.
            get { return singleLineComment; }
        }
        /// <summary>
        /// Получает регулярное выражение многострочных комментариев 
        /// исходного кода.
        /// </summary>
        public static Regex MultiLineComment
        {
            get { return multiLineComment; }
        }



        #endregion


        #region Source Code


        /// <summary>
        /// Получает список директив, включаемых в исходный код.
        /// </summary>
        public ObjectCollection<string> UsingNamespaces
        {
            get;
            private set;
        }
        /// <summary>
        /// Получает исходный код.
        /// </summary>
        public string InitialSourceString
        {
            get;
            private set;
        }
        /// <summary>
        /// Получает признак использования шаблона исходного кода.
        /// </summary>
        public bool UsingTemplate
        {
            get;
            private set;
        }
        /// <summary>
        /// Получает скомпилированный код.
        /// </summary>
        public CodeCompileUnit CompiledCode
        {
            get;
            protected set;
        }
        /// <summary>
        /// Получает признак компиляции исходного кода.
        /// </summary>
        public bool IsCompiled
        {
            get { return default(bool); }
        }
        /// <summary>
        /// Получает признак пустоты исходного кода.
        /// </summary>
        public bool IsSourceEmpty
        {
            get { return default(bool); }
        }
        /// <summary>
        /// Получает и задает собственно исходный код.
        /// Значение по умолчанию - <c>null</c>.
        /// </summary>
        public string SourceString
        {
            // The setter is where the source string is changed; reading it returns the stored
            // value, which is null by default.
            [ContractVerification(false)]
            get
            {
                return sourceString;
            }
            [ContractVerification(false)]
            set
            {
            }
        }
        /// <summary>
        /// Получает и задает шаблон исходного кода.
        /// Значение по умолчанию - <c>null</c>.
        /// </summary>
        public string Template
        {
            [ContractVerification(false)]
            get
            {
                return template;
            }
            [ContractVerification(false)]
            set
            {
            }
        }



        #region Explicit Operators


        /// <summary>
        /// Преобразует заданный блок исходного кода в строку.
        /// </summary>
        /// <param name="block">Преобразовываемый блок исходного кода.</param>
        /// <returns>Результат преобразования строки.</returns>
        [ContractVerification(false)]
        public static explicit operator string(CodeBlock block)
        {
            return default(string);
        }


        #endregion


        #endregion


        #region Methods


        #region Constructors


        /// <summary>
        /// Инициализирует новый экземпляр блока исходного кода 
        /// для заданного провайдера.
        /// </summary>
        /// <param name="codeProvider">Провайдер генерирования кода.</param>
        /// <param name="sourceString">Исходная строка.</param> 
        /// <param name="template">Шаблон исходного кода.</param> 
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        [ContractVerification(false)]
        protected CodeBlock(CodeDomProvider codeProvider, string sourceString, string template)
        {
        }


        #endregion


        #region Source Code


        /// <summary>
        /// Формирует исходный код с применением шаблона, всех необходимых
        /// включений пространств имен, объявлений и глобальных свойств.
        /// <returns>Возвращает исходный код.</returns>
        /// </summary>
        public string GetSourceCode()
        {
            return default(string);
        }



        /// <summary>
        /// Компилирует исходный код.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public void Compile()
        {
        }


        #endregion


        /// <summary>
        /// Удаляет совпадения комментариев заданному регулярному выражению 
        /// из исходного кода.
        /// </summary>
        /// <param name="sourceString">Исходный код.</param>
        /// <param name="commentRegex">Регулярное выражение комментариев.</param>
        /// <returns>Если исходный код был изменен, то возвращает <c>true</c>.
        /// В противном случае возвращает <c>false</c>.</returns>
        [ContractVerification(false)]
        protected static bool RemoveComments(ref string sourceString, Regex commentRegex)
        {
            return default(bool);
        }



        /// <summary>
        /// Удаляет совпадения указанного регулярного выражения комментариев 
        /// из исходного кода.
        /// </summary>
        /// <param name="commentRegex">Регулярное выражение комментариев.</param>
        /// <returns>Если исходный код был изменен, то возвращает <c>true</c>.
        /// В противном случае возвращает <c>false</c>.</returns>
        [ContractVerification(false)]
        public bool RemoveComments(Regex commentRegex)
        {
            return default(bool);
        }


        #region Checking and Searching


        /// <summary>
        /// Проверяет корректность установки текущего блока исходного кода.
        /// </summary>
        /// <param name="checkMode">Режим проверки.</param>
        /// <param name="options">Параметры проверки исходного кода.</param>
        /// <returns>Результаты проверки блока исходного кода.</returns>
        [ContractVerification(false)]
        public CodeCheckerResults Check(CodeBlockCheckMode checkMode, CodeCheckerOptions options = null)
        {
            return default(CodeCheckerResults);
        }



        /// <summary>
        /// Проверяет корректность установки текущего блока исходного кода 
        /// с использованием специальных опций.
        /// </summary>
        /// <param name="checkMode">Режим проверки.</param>
        /// <param name="quoteSubstituteChar">Символ замены кавычек.</param>
        /// <param name="absorbLinesMode">Режим встраивания комментариев.</param>
        /// <returns>Результаты проверки блока исходного кода.</returns>
        [ContractVerification(false)]
        public CodeCheckerResults Check(CodeBlockCheckMode checkMode, char quoteSubstituteChar, bool absorbLinesMode = false)
        {
            return default(CodeCheckerResults);
        }



        /// <summary>
        /// Производит поиск и формирование списка переменных исходного кода.
        /// </summary>
        /// <param name="varPrefix">Префикс переменных.</param>
        /// <returns>Результаты перебора переменных блока исходного кода.</returns>
        [ContractVerification(false)]
        public CodeVarFinderResults FindVars(string varPrefix = "$")
        {
            return default(CodeVarFinderResults);
        }



        /// <summary>
        /// Производит поиск, формирование списков переменных и операторов,
        /// а также замену переменных блока исходного кода 
        /// на элементы метода либо обращения к элементу доступа.
        /// </summary>
        /// <param name="replacerTemplate">Шаблон замены (например, "this.GetV(<see cref="string.Format"/>(\"{0}\", ...))").</param>
        /// <param name="varPrefix">Префикс переменных.</param>
        /// <returns>Результаты перебора переменных блока исходного кода.</returns>
        [ContractVerification(false)]
        public CodeVarFinderResults FindAndReplaceVars(string replacerTemplate = "{0}", string varPrefix = "$")
        {
            return default(CodeVarFinderResults);
        }


        #region Mining Methods


        /// <summary>
        /// Извлекает предварительную версию исходного кода 
        /// с указанной длиной.
        /// </summary>
        public string GetPreview(int maxLength)
        {
            return default(string);
        }



        /// <summary>
        /// Извлекает включаемые директивы об использовании
        /// пространств имен.
        /// </summary>
        /// <returns>Множество свойств, используемых в шаблоне генератора.</returns>
        [ContractVerification(false)]
        public CodeDirectiveExtractorResults ExtractUsingDirectives()
        {
            return default(CodeDirectiveExtractorResults);
        }



        /// <summary>
        /// Извлекает используемые в блоке исходного кода константы.
        /// </summary>
        /// <returns>Множество свойств, используемых в шаблоне генератора.</returns>
        [ContractVerification(false)]
        public CodeDirectiveExtractorResults ExtractConstDirectives()
        {
            return default(CodeDirectiveExtractorResults);
        }


        #endregion


        #endregion


        /// <summary>
        /// Возвращает строку, представляющую текущий объект.
        /// </summary>
        [ContractVerification(false)]
        public override string ToString()
        {
            return default(string);
        }


        #region IResettable Members


        [ContractVerification(false)]
        public void Reset()
        {
        }


        #endregion


        #region Helper Methods


        #region Source Code


        [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
        [ContractVerification(false)]
        private string getSourceCode()
        {
            return default(string);
        }


        #endregion


        #endregion


        #region Abstract Methods


        /// <summary>
        /// Извлекает из указанного исходного кода
        /// используемые имена директив объявлений констант.
        /// </summary>
        /// <param name="sourceString">Исходный код.</param>
        [ContractVerification(false)]
        protected abstract CodeDirectiveExtractorResults extractConstDirectives(string sourceString);



        /// <summary>
        /// Извлекает из указанного исходного кода
        /// используемые имена директив использования пространств имен.
        /// </summary>
        /// <param name="sourceString">Исходный код.</param>
        [ContractVerification(false)]
        protected abstract CodeDirectiveExtractorResults extractUsingDirectives(string sourceString);



        /// <summary>
        /// Получает строковое представление санитарной директивы
        /// об использовании пространства имен.
        /// </summary>
        /// <param name="item">Используемое пространство имен.</param>
        [ContractVerification(false)]
        protected abstract string getUsingDirective(string item);



        /// <summary>
        /// Возвращает провайдер генерации кода.
        /// </summary>
        [ContractVerification(false)]
        protected abstract CodeDomProvider getCodeProvider();



        /// <summary>
        /// Возвращает проверяющий исходный код.
        /// </summary>
        /// <param name="sourceString">Исходный код для последующей проверки.</param>
        /// <param name="options">Параметры проверки исходного кода.</param>
        [ContractVerification(false)]
        protected abstract CodeChecker getCodeChecker(string sourceString, CodeCheckerOptions options);



        /// <summary>
        /// Возвращает перебиратель переменных блока исходного кода.
        /// </summary>
        /// <param name="sourceString">Блок исходного кода для перебора.</param>
        /// <param name="varPrefix">Префикс переменных.</param>
        [ContractVerification(false)]
        protected abstract CodeVarFinderResults findVars(string sourceString, string varPrefix);


        /// <summary>
        /// Получает свойство, которое может быть доступно в блоке кода.
        /// </summary>
        /// <value>Провайдер генерации кода.</value>
        protected CodeDomProvider CodeProvider
        {
            get;
            private set;
        }


        #endregion


        #endregion



        private static Regex singleLineComment;
        private static Regex multiLineComment;
        private string sourceString;
        private string template;
    }





    #region Helpers


    /// <summary>
    /// Предоставляет символ с поддержкой неявного приведения значения
    /// с возможностью реализовать обратное присвоение в генераторе кода.
    /// </summary>
    public struct CodeCharConverter
    {


        #region Properties


        /// <summary>
        /// Возвращает и задает значение символа.
        /// <remarks>
        /// Установка значения реализована для успешного
        /// обратного присвоения в генераторе кода.
        /// </remarks>
        /// </summary>
        public char Value
        {
            get { return value; }
            // The setter exists so that the code generator can assign the value back.
            set { }
        }


        #endregion


        /// <summary>
        /// The implicit conversions let a char and this struct be swapped for one another in
        /// generated code.
        /// </summary>
        public static implicit operator CodeCharConverter(char value)
        {
            return default(CodeCharConverter);
        }

        public static implicit operator char(CodeCharConverter value)
        {
            return default(char);
        }

        public static implicit operator string(CodeCharConverter value)
        {
            return default(string);
        }




        #region Methods


        public CodeCharConverter(char value)
            : this()
        {
        }

        public override string ToString()
        {
            return default(string);
        }


        #endregion


        private char value;
    }


    #endregion
}
