using System.Reflection;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Данные действия компилятора сборок.
    /// </summary>
    /// <typeparam name="TUnit">Тип единицы компиляции.</typeparam>
    public sealed class AssemblyCompilerActionData<TUnit>
    {
        /// <summary>
        /// Возвращает компилятор, вызвавший действие.
        /// </summary>
        public IAssemblyCompiler<TUnit> Sender { get; private set; }


        /// <summary>
        /// Возвращает параметры вызова.
        /// </summary>
        public AssemblyCompilerInvokeParameters Parameters { get; private set; }


        /// <summary>
        /// Возвращает скомпилированную сборку.
        /// </summary>
        public Assembly Assembly { get; private set; }


        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="AssemblyCompilerActionData{TUnit}" />.
        /// </summary>
        /// <param name="sender">Компилятор, вызвавший действие.</param>
        /// <param name="parameters">Параметры вызова.</param>
        /// <param name="assembly">Скомпилированная сборка.</param>
        public AssemblyCompilerActionData(IAssemblyCompiler<TUnit> sender, AssemblyCompilerInvokeParameters parameters, Assembly assembly)
        {
        }
    }
}
