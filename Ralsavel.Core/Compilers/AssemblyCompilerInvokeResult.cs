using System;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Представляет результат метода вызова сборки в процессе выполнения компиляции.
    /// </summary>
    public sealed class AssemblyCompilerInvokeResult : MarshalByRefObject, ICloneable
    {
        /// <summary>
        /// Получает значение, определяющее, была ли выполнена вызываемая операция успешно без каких-либо исключений.
        /// </summary>
        public bool IsSuccessfull { get; private set; }

        /// <summary>
        /// Получает исключение.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Получает результат операции.
        /// </summary>
        public object Result { get; private set; }

        /// <summary>
        /// Instances are made only through the factories and clones, so success always pairs with a
        /// null exception and failure with a null result.
        /// </summary>
        private AssemblyCompilerInvokeResult(bool isSuccessfull, Exception exception, object result)
        {
            IsSuccessfull = isSuccessfull;
            Exception = exception;
            Result = result;
        }

        /// <summary>
        /// Cloning is shallow: the exception and result objects are shared, not copied.
        /// </summary>
        private AssemblyCompilerInvokeResult(AssemblyCompilerInvokeResult results)
            : this(results.IsSuccessfull, results.Exception, results.Result)
        {

        }

        /// <summary>
        /// Возвращает новый экземпляр класса <see cref="AssemblyCompilerInvokeResult"/> с установленным значением свойства <see cref="IsSuccessfull"/>
        /// в <c>true</c> и свойства <see cref="Exception"/> в <c>null</c>.<br/>
        /// Свойство <see cref="Result"/> принимает значение аргумента <paramref name="result"/>.
        /// </summary>
        public static AssemblyCompilerInvokeResult CreateSuccessfullResult(object result)
        {
            return new AssemblyCompilerInvokeResult(true, null, result);
        }

        /// <summary>
        /// Возвращает новый экземпляр класса <see cref="AssemblyCompilerInvokeResult"/> с установленным значением свойства <see cref="IsSuccessfull"/>
        /// в <c>false</c> и с установленным значением свойства <see cref="Exception"/> в <paramref name="exception"/>.
        /// Свойство <see cref="Result"/> принимает значение <c>null</c>.
        /// </summary>
        public static AssemblyCompilerInvokeResult CreateExceptionResult(Exception exception)
        {
            // A null exception is accepted, so a failed result may carry no exception.
            return new AssemblyCompilerInvokeResult(false, exception, null);
        }

        /// <summary>
        /// Возвращает новый экземпляр класса <see cref="AssemblyCompilerInvokeResult"/> с копированием значений свойств заданного экземпляра.
        /// </summary>
        public static AssemblyCompilerInvokeResult CreateResultClone(AssemblyCompilerInvokeResult results)
        {
            return new AssemblyCompilerInvokeResult(results);
        }

        /// <summary>
        /// Создает копию текущего экземпляра.
        /// </summary>
        public object Clone()
        {
            // Returns the same kind of shallow copy as CreateResultClone.
            return new AssemblyCompilerInvokeResult(this);
        }
    }
}
