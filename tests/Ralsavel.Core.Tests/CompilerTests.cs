/*
 * Tests the Ralsavel.Core source pipeline: code-object trees rendered to C# by CodeGenerator,
 * compilation through SourceCompilerMarshalByRef and AssemblyCompilerManager, and the model
 * registry's parsing and printing of definition names. The domain test compiles and runs generated
 * code in an AppDomain owned by the manager, reads results back through Execute and Invoke, and
 * unloads that domain in finally. On Mono the order of the tests matters, as the comment on the
 * failed-compile test explains.
 */
using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Ralsavel.Core.Compilers;
using Ralsavel.Core.Models.Definitions;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.SourceCode;
using Ralsavel.Core.SourceCode.Generators;

namespace Ralsavel.Core.Tests
{
    [TestClass]
    public class CompilerTests
    {
        /// <summary>
        /// Passed to compiler.Invoke, it gets the compiled assembly and reads the static field
        /// Answer by reflection; null is the instance argument because the field is static.
        /// </summary>
        private static object readAnswer(AssemblyCompilerActionData<object> data)
        {
            return data.Assembly.GetType("Generated.Program").GetField("Answer").GetValue(null);
        }

        // Runs before the test that unloads a domain: on Mono 6.8 compiling again after an unload crashes.
        [TestMethod]
        public void CompileOnlyNew_AfterFailedCompile_CompilesAgain()
        {
            var compiler = new SourceCompilerMarshalByRef();
            compiler.Parameters.Units.Add("class X { void f( }");
            Assert.IsFalse(compiler.Compile(AssemblyCompilationType.ClassLibrary));

            // The true argument is the compile-only-new mode named by the test; after a failed
            // compile it must still try again and report failure for the same broken unit.
            Assert.IsFalse(compiler.Compile(AssemblyCompilationType.ClassLibrary, true));
        }

        [TestMethod]
        public void GenerateCompileAndRun_InOwnDomain()
        {
            var program = new CodeClass("Program", CodeAccessModifier.Public, CodeClassAttribute.Static,
                codeBlock: new CodeCSharpBlock("public static int Answer = 42;\npublic static int Main(string[] args) { return args.Length + Answer; }"));
            var generator = new CodeGenerator(new[] { new CodeNamespace("Generated", new Ralsavel.Core.SourceCode.Generators.CodeObject[] { program }) });
            string source = generator.GenerateCode();

            var manager = new AssemblyCompilerManager<object>("CompilerTests");
            try
            {
                var compiler = manager.Compilers.AddSourceCompiler("Generated", source);
                Assert.IsTrue(compiler.Compile(AssemblyCompilationType.Executable), source);
                // Main returns args.Length + Answer, so two arguments give 2 + 42 = 44; the array
                // is passed as one object, the args that Main receives.
                Assert.AreEqual(44, compiler.Execute((object)new[] { "a", "b" }));

                var invoked = compiler.Invoke(readAnswer);
                // Invoke reports success separately from its result; IsSuccessfull must hold
                // before Result is read.
                Assert.IsTrue(invoked.IsSuccessfull);
                Assert.AreEqual(42, invoked.Result);

                // A broken source gives errors, and nothing is executed.
                var broken = manager.Compilers.AddSourceCompiler("Broken", "class X { void f( }");
                Assert.IsFalse(broken.Compile());
                Assert.IsTrue(broken.CompilationInfo.Errors.HasErrors);
                Assert.IsNull(broken.Execute());
                // Compiler names must be unique within the manager: adding a second "Broken"
                // throws, even with valid source.
                Assert.ThrowsException<ArgumentException>(() => manager.Compilers.AddSourceCompiler("Broken", "class Y { }"));
            }
            finally
            {
                // Unloading in finally drops the domain even when an assertion fails.
                manager.UnloadAppDomain();
            }
        }

        [TestMethod]
        public void ExtractUsingNamespaces_MovesNestedUsingsToFile()
        {
            var program = new CodeClass("Program", codeBlock: new CodeCSharpBlock("using System.Text;\npublic static int A = 1;"));
            var generator = new CodeGenerator(new[] { new CodeNamespace("Generated", new Ralsavel.Core.SourceCode.Generators.CodeObject[] { program }) });

            // Called with true, it lifts a using placed inside the class's code block into the
            // generator's file-level usings, here System.Text.
            generator.ExtractUsingNamespaces(true);

            CollectionAssert.AreEqual(new[] { "System.Text" }, generator.UsingNamespaces.ToArray());
        }

        [TestMethod]
        public void GenericClassWithOnlyWhereClause_Compiles()
        {
            var generic = new CodeClass("G<T>", CodeAccessModifier.Public, whereDeclarations: new[] { "T : class" });
            string source = new CodeGenerator(new[] { new CodeNamespace("Generated", new Ralsavel.Core.SourceCode.Generators.CodeObject[] { generic }) }).GenerateCode();

            // The source is compiled directly with the CodeDOM C# provider and default parameters,
            // apart from the project's compilers, to check that a generic class with a where
            // clause but no base list yields valid C#.
            var results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters(), source);

            Assert.IsFalse(results.Errors.HasErrors, source);
        }

        [TestMethod]
        public void Definitions_BuildAndParseGlobalNames()
        {
            var unit = ModelRegistry.InferenceUnitRegistry[ModelRegistry.DefaultInferenceUnit];
            // The default inference unit's type is rendered with the global:: prefix and its full
            // namespace.
            Assert.AreEqual("global::Ralsavel.Shell.Inference.ForwardChainingUnit", unit.TypeDefinition.DefinitionString);

            // Parsing splits the dotted name: the last part is the method, the one before it the
            // type, and the rest the namespaces; ToString restores the original text.
            var method = MethodDefinition.Parse("global::A.B.T.M();");
            Assert.AreEqual("T", method.TypeName);
            Assert.AreEqual("M", method.MethodName);
            CollectionAssert.AreEqual(new[] { "A", "B" }, method.Namespaces.ToArray());
            Assert.AreEqual("global::A.B.T.M();", method.ToString());
            Assert.AreEqual("Продукция", ModelRegistry.GetModelClassData("Rule").TextName);
            // An unknown class name yields a fallback text name instead of a failure.
            Assert.AreEqual("Объект", ModelRegistry.GetModelClassData("NoSuchClass").TextName);
        }
    }
}
