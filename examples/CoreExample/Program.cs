/*
 * Builds a rule set from up to three command-line values, prints what its verification reports,
 * then generates, compiles and runs a program that sums 1 through a number. The variable's name,
 * or the raw argument text when Name is still null, is used in three places: the variable, the
 * names the rule uses, and the goal. Compile is called before Execute, and UnloadAppDomain runs on
 * both the failure and the success path before Main returns 1 or 0.
 */
using System;
using Ralsavel.Core.Compilers;
using Ralsavel.Core.Models.Code;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Core.SourceCode;
using Ralsavel.Core.SourceCode.Generators;

namespace CoreExample
{
    /// <summary>
    /// Builds a small rule set, prints what Verify() reports, then generates a class with Main,
    /// compiles it in a new application domain and runs it.
    /// Usage: CoreExample [variable name] [condition text] [number]
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Walks the results tree depth first and adds two spaces of indent per level. At each
        /// level all errors print before any warnings, and each item's inner results print directly
        /// under it, so an error holding one warning prints as "  Error: ..." and then "
        /// Warning: ...".
        /// </summary>
        private static void print(VerificationResults results, string indent)
        {
            foreach (var item in results.Errors)
            {
                Console.WriteLine("{0}Error: {1}", indent, item.Info);
                if (item.HasInnerResults) print(item.InnerResults, indent + "  ");
            }
            foreach (var item in results.Warnings)
            {
                Console.WriteLine("{0}Warning: {1}", indent, item.Info);
                if (item.HasInnerResults) print(item.InnerResults, indent + "  ");
            }
        }

        private static int Main(string[] args)
        {
            string variableName = args.Length > 0 ? args[0] : "bad name";
            string conditionText = args.Length > 1 ? args[1] : "($x > 1";
            string number = args.Length > 2 ? args[2] : "20";

            // 1. A model with a variable and a rule; an invalid name is refused by the model.
            var ruleSet = new RuleSet { Name = "Example" };
            var variable = new Variable { VariableType = "Integer" };
            try
            {
                // If the setter throws, the exception is only reported, and the variable is still
                // added below with whatever Name it kept.
                variable.Name = variableName;
            }
            catch (Exception exception)
            {
                Console.WriteLine("Name \"{0}\" refused: {1}", variableName, exception.Message);
            }
            ruleSet.Variables.Add(variable);
            var rule = new Rule { Name = "R1", IfStatement = new ConditionStatement(conditionText) };
            // Falls back to the raw argument text when Name stayed null, so the rule and the goal
            // still refer to the text that was given.
            rule.UsingVariables.Add(variable.Name ?? variableName);
            ruleSet.Rules.Add(rule);
            ruleSet.Goals.Add(variable.Name ?? variableName);

            // Verification only reports here: the counts and the tree are printed, and the program
            // goes on to the code generation part whatever was found.
            VerificationResults results = ruleSet.Verify();
            Console.WriteLine("Verify(): {0} error(s), {1} warning(s)", results.Errors.Count, results.Warnings.Count);
            print(results, "  ");

            // 2. Generate a class with Main, compile it and run it.
            var program = new CodeClass("Program", CodeAccessModifier.Public, CodeClassAttribute.Static,
                codeBlock: new CodeCSharpBlock(
                    "public static int Main(string[] args)\n" +
                    "{\n" +
                    "    int n = int.Parse(args[0]);\n" +
                    "    int sum = 0;\n" +
                    "    for (int i = 1; i <= n; i++) sum += i;\n" +
                    "    return sum;\n" +
                    "}"));
            // Wraps the class in namespace "Generated" and passes "System" as the one namespace
            // for the generator's usings.
            var generator = new CodeGenerator(new[] { new CodeNamespace("Generated", new Ralsavel.Core.SourceCode.Generators.CodeObject[] { program }) }, new[] { "System" });
            string source = generator.GenerateCode();
            Console.WriteLine("Generated source:");
            Console.WriteLine(source);

            var manager = new AssemblyCompilerManager<object>("CoreExampleDomain");
            var compiler = manager.Compilers.AddSourceCompiler("Generated", source);
            // Built as an executable so that the generated Main is what Execute runs.
            bool compiled = compiler.Compile(AssemblyCompilationType.Executable);
            Console.WriteLine("Compiled: {0}", compiled);
            if (!compiled)
            {
                foreach (var error in compiler.CompilationInfo.Errors)
                {
                    Console.WriteLine("  {0}", error);
                }
                // Unloads the domain on the failure path too, before returning 1.
                manager.UnloadAppDomain();
                return 1;
            }
            // The cast keeps the string array as a single argument value for Main. With the
            // default "20", the loop adds 1 through 20 and Main returns 210.
            object result = compiler.Execute((object)new[] { number });
            Console.WriteLine("Main(\"{0}\") returned {1}", number, result);
            manager.UnloadAppDomain();
            return 0;
        }
    }
}
