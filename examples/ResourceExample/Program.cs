using System;
using Ralsavel.Resources;

namespace ResourceExample
{
    /// <summary>
    /// Saves a few values set by path into a .vrs file, loads the file into a new ResourceSystem
    /// and prints the values read back. Usage: ResourceExample.exe FILE
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: ResourceExample.exe FILE.vrs");
                return 1;
            }

            string path = args[0];

            var saved = new ResourceSystem();
            saved.Root.Set("answer", 42);
            saved.Root.Set("greeting", "Hello, resources");
            saved.Root.Set("settings/size", 12.5);
            saved.Root.Set("settings/colors/names", new[] { "red", "green" });
            saved.SaveTo(path);
            Console.WriteLine("Saved {0}", path);

            var loaded = new ResourceSystem();
            loaded.LoadFrom(path);
            Console.WriteLine("answer = {0}", loaded.Root.Get("answer").Value);
            Console.WriteLine("greeting = {0}", loaded.Root.Get("greeting").Value);
            Console.WriteLine("settings/size = {0}", loaded.Root.Get("settings/size").Value);
            Console.WriteLine("settings/colors/names = {0}",
                string.Join(", ", (string[])loaded.Root.Get("settings/colors/names").Value));
            Console.WriteLine("Same values as saved: {0}", loaded.Root.ValueEquals(saved.Root));
            return 0;
        }
    }
}
