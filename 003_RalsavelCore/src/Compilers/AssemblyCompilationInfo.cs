using System.CodeDom.Compiler;
using System.Collections.Specialized;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Информация о компиляции сборки.
    /// </summary>
    /// <typeparam name="TUnit">Тип единицы компиляции.</typeparam>
    public sealed class AssemblyCompilationInfo<TUnit> : IAssemblyCompilationInfo
    {
        /// <summary>
        /// Возвращает компилятор.
        /// </summary>
        public IAssemblyCompilerMarshalByRef<TUnit> Compiler { get; private set; }


        /// <summary>
        /// Возвращает значение, указывающее, есть ли ошибки компиляции.
        /// </summary>
        public bool HasErrors { get; private set; }


        /// <summary>
        /// Возвращает значение, указывающее, скомпилирована ли сборка.
        /// </summary>
        public bool IsCompiled { get; private set; }


        /// <summary>
        /// Возвращает ошибки компиляции.
        /// </summary>
        public CompilerErrorCollection Errors { get; private set; }


        /// <summary>
        /// Возвращает вывод компилятора.
        /// </summary>
        public StringCollection Output { get; private set; }


        /// <summary>
        /// Возвращает путь к скомпилированной сборке.
        /// </summary>
        public string OutputPath { get; private set; }


        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="AssemblyCompilationInfo{TUnit}" />.
        /// </summary>
        /// <param name="compiler">Компилятор.</param>
        public AssemblyCompilationInfo(IAssemblyCompilerMarshalByRef<TUnit> compiler)
        {
        }


        /// <summary>
        /// Обновляет информацию о компиляции.
        /// </summary>
        public void Update()
        {
        }
    }
}
