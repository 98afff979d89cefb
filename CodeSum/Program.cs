/*
 * Counts newline characters in every file matching a mask, searching each given folder and its
 * subfolders, and prints a count per folder and a grand total. The first argument is the mask and
 * the rest are folders, defaulting to the current one. Per-file counts are summed in parallel.
 */
using System;
using System.Linq;
using System.IO;

namespace CodeSum
{
    class Program
    {
		private static long GetLinesInFile(String filename)
		{
			var text = File.ReadAllText(filename);
			// Only '\n' is counted, so "a\nb" gives 1.
			return text.Where(x => x == '\n').LongCount();
		}

		private static void GetLinesInFiles(String path, String fileMask, out long linesTotal, out long filesTotal)
		{
			var files = Directory.EnumerateFiles(path, fileMask, SearchOption.AllDirectories);
			linesTotal = files.AsParallel().Select(x => GetLinesInFile(x)).Sum();
			// The enumeration is lazy, so the folder tree is walked a second time here.
			filesTotal = files.Count();
		}

        static void Main(string[] args)
        {
			if (args.Length == 0)
			{
				Console.WriteLine("No arguments set.\r\nUsage: codesum.exe *.cs [Folder1 ... FolderN]");
			}
			else
			{
				var fileMask = args[0];
				var paths = args.Skip(1).ToArray();
				if (paths.Length == 0)
				{
					paths = new[] {"."};
				}
				long linesSum = 0, filesSum = 0;
				var data = paths.Select(path =>
				{
					long l, f;
					GetLinesInFiles(path, fileMask, out l, out f);
					linesSum += l;
					filesSum += f;
					return new {LinesCount = l, FilesCount = f};
				}).ToArray();
				for (var id = 0; id < paths.Length; id++)
				{
					Console.WriteLine("{0}: lines={1}, files={2}", Path.GetFullPath(paths[id]), data[id].LinesCount, data[id].FilesCount);
				}
				Console.WriteLine("Total: lines={0}, files={1}", linesSum, filesSum);
			}
			Console.WriteLine("Press Enter...");
			Console.ReadLine();
        }
    }
}
