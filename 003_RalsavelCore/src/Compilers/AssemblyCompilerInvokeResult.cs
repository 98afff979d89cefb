using System;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Результат вызова действия компилятора сборок.
    /// </summary>
    public sealed class AssemblyCompilerInvokeResult : MarshalByRefObject, ICloneable
    {
        /// <summary>
        /// Возвращает значение, указывающее, успешно ли выполнен вызов.
        /// </summary>
        public bool IsSuccessfull { get; private set; }


        /// <summary>
        /// Возвращает исключение, возникшее при вызове.
        /// </summary>
        public Exception Exception { get; private set; }


        /// <summary>
        /// Возвращает результат вызова.
        /// </summary>
        public object Result { get; private set; }


        /// <summary>
        /// Создает успешный результат вызова.
        /// </summary>
        /// <param name="result">Результат.</param>
        /// <returns>Результат вызова.</returns>
        public static AssemblyCompilerInvokeResult CreateSuccessfullResult(object result)
        {
            // This body returns the default value, so callers receive null.
            return default(AssemblyCompilerInvokeResult);
        }


        /// <summary>
        /// Создает результат вызова с исключением.
        /// </summary>
        /// <param name="exception">Исключение.</param>
        /// <returns>Результат вызова.</returns>
        public static AssemblyCompilerInvokeResult CreateExceptionResult(Exception exception)
        {
            // This body returns the default value, so callers receive null.
            return default(AssemblyCompilerInvokeResult);
        }


        /// <summary>
        /// Создает копию результата вызова.
        /// </summary>
        /// <param name="results">Исходный результат.</param>
        /// <returns>Копия результата.</returns>
        public static AssemblyCompilerInvokeResult CreateResultClone(AssemblyCompilerInvokeResult results)
        {
            // This body returns the default value, so callers receive null.
            return default(AssemblyCompilerInvokeResult);
        }


        /// <summary>
        /// Создает копию результата.
        /// </summary>
        /// <returns>Копия результата.</returns>
        public object Clone()
        {
            return default(object);
        }
    }
}
