/*
 * Unit tests for the source code helpers. They cover CodeCSharpBlock.Check in its scope-checking
 * and comment-removing modes, variable finding and replacement, and using-directive extraction.
 * They also cover CodeScope parsing, regex escaping, generic type string checks, interface
 * generation and CodeStream reading. Each test builds its input inline and asserts exact indexes,
 * characters or strings.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Ralsavel.Core.SourceCode;
using Ralsavel.Core.SourceCode.Generators;

namespace Ralsavel.Core.Tests
{
    [TestClass]
    public class SourceCodeTests
    {
        [TestMethod]
        public void Check_FindsWrongAndMissingBrackets()
        {
            // Brackets inside string and char literals, the doubled quote in the verbatim string,
            // and the ) in the trailing line comment must all be ignored for the scopes to
            // balance.
            Assert.IsTrue(new CodeCSharpBlock("if (a[0] == \"}\" && c == ')') { b(@\"x\"\"y\"); } // )").Check(CodeBlockCheckMode.CheckScopes).IsSuccess);

            var wrong = new CodeCSharpBlock("f(a]").Check(CodeBlockCheckMode.CheckScopes);
            Assert.IsFalse(wrong.IsSuccess);
            // In "f(a]", f is at 0, ( at 1 and a at 2, so the wrong ] is at index 3, where the
            // open ( expects ).
            Assert.AreEqual(3, wrong.ErrorIndex);
            Assert.AreEqual(']', wrong.ErrorChar);
            Assert.AreEqual(')', wrong.ExpectedChar.Value);

            var unclosedQuote = new CodeCSharpBlock("s = \"abc;").Check(CodeBlockCheckMode.CheckScopes);
            // The source is 9 characters long, so the unclosed quote is reported at index 9, just
            // past the end, and a quote is the expected character.
            Assert.AreEqual(9, unclosedQuote.ErrorIndex);
            Assert.AreEqual(CodeCheckerCharType.Quote, unclosedQuote.ExpectedChar.CharType);

            // A closing bracket with no opener is reported where it stands, here at index 0.
            Assert.AreEqual(0, new CodeCSharpBlock(") x").Check(CodeBlockCheckMode.CheckScopes).ErrorIndex);
        }

        [TestMethod]
        public void Check_RemoveCommentsReplacesSourceOnlyOnSuccess()
        {
            var block = new CodeCSharpBlock("a = 1; // one\nb = \"//no\"; /* two */ c();");
            var results = block.Check(CodeBlockCheckMode.RemoveComments);

            Assert.IsTrue(results.IsSuccess);
            // Both comments are cut but the spaces before them stay. The "//no" inside the string
            // literal is kept.
            Assert.AreEqual("a = 1; \nb = \"//no\";  c();", block.SourceString);

            var broken = new CodeCSharpBlock("a(; // x");
            Assert.IsFalse(broken.Check(CodeBlockCheckMode.RemoveComments).IsSuccess);
            // When the check fails, the source is left exactly as it was.
            Assert.AreEqual("a(; // x", broken.SourceString);
        }

        [TestMethod]
        public void FindCSharpVars_SplitsAssignedAndUsed()
        {
            var results = CodeVarFinder.FindCSharpVars("$a = $b + 1; if ($c == $a) $d[0] = $a;");

            // $a is written first and then read in the condition and on the right of the last
            // assignment, so it is in both sets. $d[0] counts as an assignment to d.
            CollectionAssert.AreEquivalent(new[] { "a", "d" }, results.AssignedVars.ToArray());
            CollectionAssert.AreEquivalent(new[] { "b", "c", "a" }, results.UsedVars.ToArray());
            Assert.IsTrue(results.Contains("b", CodeVarFinderContainsType.UsedOnly));

            var block = new CodeCSharpBlock("$a = $b + 1;");
            // The {0} in the format is filled with each variable name, without its $.
            block.FindAndReplaceVars("v[\"{0}\"]");
            Assert.AreEqual("v[\"a\"] = v[\"b\"] + 1;", block.SourceString);
        }

        [TestMethod]
        public void ExtractUsingDirectives_SkipsSpaceBeforeSemicolon()
        {
            // The first directive has a space before its semicolon, and the name is still expected
            // to be read as System.
            var block = new CodeCSharpBlock("using System ;\nusing System.Text;\nx();");
            var results = block.ExtractUsingDirectives();

            CollectionAssert.AreEqual(new[] { "System", "System.Text" }, results.Values.ToArray());
            // The extracted directives are removed from the source, leaving only x();.
            Assert.AreEqual("x();", block.SourceString.Trim());
        }

        [TestMethod]
        public void CodeScope_ParsesSpacedForm()
        {
            // The spaced form with an ellipsis between the brackets still yields the two bracket
            // characters.
            var scope = new CodeScope("{ ... }");

            Assert.AreEqual('{', scope.LeftScope);
            Assert.AreEqual('}', scope.RightScope);
        }

        [TestMethod]
        public void GetRegexString_EscapesSquareBrackets()
        {
            var regex = new Regex(CodeRegex.GetRegexString("a[0]"));

            Assert.IsTrue(regex.IsMatch("a[0]"));
            // Unescaped, [0] would be a character class matching "0", so the pattern would match
            // "a0". Escaping makes it match only the literal text.
            Assert.IsFalse(regex.IsMatch("a0"));
        }

        [TestMethod]
        public void CheckTemplateString_AcceptsNestedGenericFirstArgument()
        {
            // The nested generic with its comma inside the outer angle brackets is accepted. The
            // second string, with its comma outside all brackets, is rejected.
            Assert.IsTrue(CodeItem.CheckTemplateString("Dictionary<List<int>,string>"));
            Assert.IsFalse(CodeItem.CheckTemplateString("List<int>,string"));
        }

        [TestMethod]
        public void CodeInterface_WithConstraintsOnly_HasNoColon()
        {
            // No base list is given (null) and there is one constraint, so the generated code is
            // expected to put where right after the name, with no colon between them.
            var code = new CodeInterface("IBox<T>", CodeAccessModifier.Public, false, null, new[] { "T : class" }).GenerateCode();

            StringAssert.Contains(code, "IBox<T> where T : class");
        }

        [TestMethod]
        public void CodeStream_ReaderReturnsSource()
        {
            // Reader is expected to give back exactly the source string passed to the constructor.
            using (var stream = new CodeStream("a = 1;"))
            {
                Assert.AreEqual("a = 1;", stream.Reader.ReadToEnd());
            }
        }
    }
}
