using System.CodeDom;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Класс, содержащий методы расширения для коллекций компиляторов сборок.
    /// </summary>
    public static class AssemblyCompilerManagerServices
    {
        /// <summary>
        /// Добавляет компилятор исходного кода.
        /// </summary>
        /// <param name="compilers">Коллекция компиляторов.</param>
        /// <param name="name">Имя компилятора.</param>
        /// <param name="sources">Исходный код.</param>
        /// <returns>Добавленный компилятор.</returns>
        public static AssemblySourceCompiler<object> AddSourceCompiler(this AssemblyCompilerCollection<object> compilers, string name, params string[] sources)
        {
            // The overloads for object units and string units are distinguished only by the
            // collection's type argument.
            return default(AssemblySourceCompiler<object>);
        }


        /// <summary>
        /// Добавляет компилятор файлов.
        /// </summary>
        /// <param name="compilers">Коллекция компиляторов.</param>
        /// <param name="name">Имя компилятора.</param>
        /// <param name="filenames">Имена файлов.</param>
        /// <returns>Добавленный компилятор.</returns>
        public static AssemblyFileCompiler<object> AddFileCompiler(this AssemblyCompilerCollection<object> compilers, string name, params string[] filenames)
        {
            // Each file name is passed in the params array.
            return default(AssemblyFileCompiler<object>);
        }


        /// <summary>
        /// Добавляет компилятор единиц CodeDOM.
        /// </summary>
        /// <param name="compilers">Коллекция компиляторов.</param>
        /// <param name="name">Имя компилятора.</param>
        /// <param name="units">Единицы компиляции.</param>
        /// <returns>Добавленный компилятор.</returns>
        public static AssemblyCodeDomCompiler<object> AddDomCompiler(this AssemblyCompilerCollection<object> compilers, string name, params CodeCompileUnit[] units)
        {
            return default(AssemblyCodeDomCompiler<object>);
        }


        /// <summary>
        /// Добавляет компилятор исходного кода.
        /// </summary>
        /// <param name="compilers">Коллекция компиляторов.</param>
        /// <param name="name">Имя компилятора.</param>
        /// <param name="sources">Исходный код.</param>
        /// <returns>Добавленный компилятор.</returns>
        public static AssemblySourceCompiler<string> AddSourceCompiler(this AssemblyCompilerCollection<string> compilers, string name, params string[] sources)
        {
            // For string units, the collection's type argument matches the sources' type.
            return default(AssemblySourceCompiler<string>);
        }


        /// <summary>
        /// Добавляет компилятор файлов.
        /// </summary>
        /// <param name="compilers">Коллекция компиляторов.</param>
        /// <param name="name">Имя компилятора.</param>
        /// <param name="filenames">Имена файлов.</param>
        /// <returns>Добавленный компилятор.</returns>
        public static AssemblyFileCompiler<string> AddFileCompiler(this AssemblyCompilerCollection<string> compilers, string name, params string[] filenames)
        {
            // The file names are given as strings.
            return default(AssemblyFileCompiler<string>);
        }


        /// <summary>
        /// Добавляет компилятор единиц CodeDOM.
        /// </summary>
        /// <param name="compilers">Коллекция компиляторов.</param>
        /// <param name="name">Имя компилятора.</param>
        /// <param name="units">Единицы компиляции.</param>
        /// <returns>Добавленный компилятор.</returns>
        public static AssemblyCodeDomCompiler<CodeCompileUnit> AddDomCompiler(this AssemblyCompilerCollection<CodeCompileUnit> compilers, string name, params CodeCompileUnit[] units)
        {
            // Here the compiler's type argument matches the type of the units passed in.
            return default(AssemblyCodeDomCompiler<CodeCompileUnit>);
        }
    }
}
