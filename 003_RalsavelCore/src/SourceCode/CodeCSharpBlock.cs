/*
 * Supplies the C# pieces of a code block. Each override hands the source string to a C#-specific
 * helper and returns what it gets: the using and const directive extractors, CodeVarFinder, the C#
 * CodeChecker factory, or a CSharpCodeProvider.
 */
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace Ralsavel.Core.SourceCode
{
    public sealed partial class CodeCSharpBlock : CodeBlock
    {
        // private methods
        private static CodeDomProvider getCSharpCodeProvider()
        {
            // A new CSharpCodeProvider is created on every call; nothing is cached.
            return new CSharpCodeProvider();
        }

        // explicit cast operator
        public static explicit operator CodeCSharpBlock(string sourceString)
        {
            return new CodeCSharpBlock(sourceString);
        }

        protected override CodeDirectiveExtractorResults extractConstDirectives(string sourceString)
        {
            return CodeDirectiveExtractor.ExtractConstDirectives(sourceString);
        }
        protected override CodeDirectiveExtractorResults extractUsingDirectives(string sourceString)
        {
            return CodeDirectiveExtractor.ExtractUsingDirectives(sourceString);
        }
        protected override CodeVarFinderResults findVars(string sourceString, string varPrefix)
        {
            return CodeVarFinder.FindVars(sourceString, varPrefix);
        }

        protected override CodeChecker getCodeChecker(string sourceString, CodeCheckerOptions options)
        {
            // The options object goes straight to CodeChecker.CreateCSharpChecker, which stores
            // that same object rather than a copy.
            return CodeChecker.CreateCSharpChecker(sourceString, options);
        }
        protected override string getUsingDirective(string item)
        {
            // The item goes through TrimNewLeft(" ") and is then wrapped as "using " + item + ";".
            // CodeConstants.DefaultEmptyLineToEndOfLine is appended so each directive ends its own
            // line.
            return "using " + item.TrimNewLeft(" ") + ";" + CodeConstants.DefaultEmptyLineToEndOfLine;
        }
        protected override CodeDomProvider getCodeProvider()
        {
            return CodeCSharpBlock.getCSharpCodeProvider();
        }
    }
}
