/*
 * Runs the CodeSum program's Main through reflection on a temporary folder tree, with the console
 * redirected. It then checks the per-folder and total counts the program prints.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Ralsavel.Tests
{
    [TestClass]
    public class CodeSumTests
    {
        [TestMethod]
        public void CountsLinesAndFilesOfMatchingFilesPerFolderAndInTotal()
        {
            string dir = Path.Combine(Path.GetTempPath(), "codesum-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.cs"), "x\ny\n");
            File.WriteAllText(Path.Combine(dir, "sub", "b.cs"), "z\n");
            // This file does not match *.cs, so its two lines are not counted. That leaves 2 + 1 =
            // 3 lines in 2 files.
            File.WriteAllText(Path.Combine(dir, "c.txt"), "not\ncounted\n");

            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            try
            {
                // One newline answers the printed "Press Enter..." prompt.
                Console.SetIn(new StringReader(Environment.NewLine));
                Console.SetOut(output);
                Type program = Type.GetType("CodeSum.Program, CodeSum", true);
                // Main is static and non-public, hence these binding flags. Its arguments are the
                // file mask and the folder.
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new[] { "*.cs", dir } });
            }
            finally
            {
                // The console streams are restored before the folder is deleted, even when Main
                // throws.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
                Directory.Delete(dir, true);
            }

            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            CollectionAssert.AreEqual(new[]
            {
                Path.GetFullPath(dir) + ": lines=3, files=2",
                "Total: lines=3, files=2",
                "Press Enter...",
            }, lines);
        }
    }
}
