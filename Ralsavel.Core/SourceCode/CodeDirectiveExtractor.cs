using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Представляет извлекатель директив (обычно, используемых в коде на языках высокого уровня). Не позволяет изменить исходную строку.
    /// </summary>
    public sealed class CodeDirectiveExtractor : ICodeContainer
    {
        private string sourceString;
        private ICodeDirectiveRegex directiveRegex;

        public string SourceString
        {
            get { return sourceString; }
            set
            {
                if (value == null) { throw new ArgumentNullException("SourceString"); }
                sourceString = value;
            }
        }

        public ICodeDirectiveRegex DirectiveRegex
        {
            get { return directiveRegex; }
            set
            {
                if (value == null) { throw new ArgumentNullException("DirectiveRegex"); }
                directiveRegex = value;
            }
        }

        public CodeDirectiveExtractor(string sourceString, ICodeDirectiveRegex directiveRegex)
        {
            SourceString = sourceString;
            DirectiveRegex = directiveRegex;
        }

        /// <summary>
        /// Извлекает все директивы из исходного кода и возвращает результат извлечения.
        /// </summary>
        public CodeDirectiveExtractorResults Extract()
        {
            // Each pass matches from the start of the remaining text, so the pattern is expected
            // to find directives at or near its beginning.
            Regex regex = DirectiveRegex.GetRegex();
            string groupName = DirectiveRegex.GroupName;
            int startIndex = 0;
            string initialString = SourceString;
            List<string> directives = new List<string>();

            do {
                Match match = regex.Match(initialString);

                Group group = match.Groups[groupName];
                // A missing or unmatched named group ends extraction; an input with no directive
                // returns the whole source and an empty list.
                if (!group.Success) { break; }

                // The +1 also skips the single character after the directive, such as a separator
                // or line end; whitespace before a following semicolon is skipped together with it.
                startIndex = group.Index + group.Length;
                int next = startIndex;
                while (next < initialString.Length && char.IsWhiteSpace(initialString[next])) { next++; }
                startIndex = (next < initialString.Length && initialString[next] == ';') ? next + 1 : startIndex + 1;
                // When nothing remains after the directive, the remainder becomes empty and the
                // nonzero startIndex ends the loop after this directive is added.
                if (startIndex < initialString.Length) {
                    initialString = initialString.Substring(startIndex);
                    startIndex = 0;
                }
                else {
                    initialString = string.Empty;
                }

                // Directives are collected in source order.
                directives.Add(group.Value);
            }
            while (startIndex == 0);

            return new CodeDirectiveExtractorResults(initialString, directives);
        }

        /// <summary>
        /// Извлекает все директивы по заданному шаблону регулярного выражения (следует отметить, что поиск начинается с начала
        /// <paramref name="sourceString"/>) и возвращает результат извлечения.
        /// </summary>
        public static CodeDirectiveExtractorResults ExtractDirectives(string sourceString, ICodeDirectiveRegex directiveRegex)
        {
            return new CodeDirectiveExtractor(sourceString, directiveRegex).Extract();
        }

        /// <summary>
        /// Извлекает все include и using директивы из исходного кода и возвращает результат извлечения.
        /// </summary>
        public static CodeDirectiveExtractorResults ExtractUsingDirectives(string sourceString)
        {
            // Both helpers use "var" as the capture group name handed to the regex factory.
            return new CodeDirectiveExtractor(sourceString, CodeDirectiveRegex.CreateCSharpUsingDirective("var")).Extract();
        }

        /// <summary>
        /// Извлекает все const директивы из исходного кода и возвращает результат извлечения.
        /// </summary>
        public static CodeDirectiveExtractorResults ExtractConstDirectives(string sourceString)
        {
            return new CodeDirectiveExtractor(sourceString, CodeDirectiveRegex.CreateConstDirective("var")).Extract();
        }
    }
}
