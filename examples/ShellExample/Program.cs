using System;
using Ralsavel;
using Ralsavel.Shell;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.Inference;

namespace ShellExample
{
    // Asks for the borrower's age and income at the console, runs forward chaining over
    // LoanRuleSet and prints the goal "Approved" and whether the run succeeded.
    internal static class Program
    {
        private static int Main()
        {
            using (var environment = new ShellEnvironment(ShellConsole.CreateDefaultConsole(),
                VariableTypeCollection.CreateDefaultTypeCollection(), null, ConfidenceFactor.DefaultFullPrecisionFactor))
            {
                environment.SelectRuleSet<LoanRuleSet>();
                // Variables are then asked in declaration order: Age, then Income.
                environment.UseSingleThreading = true;
                bool success = new ForwardChainingUnit(environment).ProcessInference();

                var approved = environment.RuleSet.Variables["Approved"].Value;
                environment.PrintValueLine("Approved = {0}", approved);
                environment.PrintLine("Вывод {0}.", success ? "успешен" : "неуспешен");
                if (!success)
                {
                    if (environment.RuleSet.Exception != null)
                        environment.Error(environment.RuleSet.Exception.Message);
                    foreach (var item in environment.History)
                        environment.PrintLine(item.GetMessage());
                }
                return success ? 0 : 1;
            }
        }
    }
}
