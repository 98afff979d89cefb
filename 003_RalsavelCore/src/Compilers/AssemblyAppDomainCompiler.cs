using System;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Компилятор сборок, работающий в заданном домене приложения.
    /// </summary>
    /// <typeparam name="TUnit">Тип единицы компиляции.</typeparam>
    /// <typeparam name="TCompiler">Тип компилятора, работающего в домене приложения.</typeparam>
    public class AssemblyAppDomainCompiler<TUnit, TCompiler> : IAssemblyAppDomainCompiler<TUnit>, IAssemblyCompiler<TUnit>
        where TCompiler : class, IAssemblyCompilerMarshalByRef<TUnit>
    {
        /// <summary>
        /// Возвращает компилятор, работающий в домене приложения.
        /// </summary>
        protected TCompiler Compiler { get; private set; }


        /// <summary>
        /// Возвращает параметры компилятора.
        /// </summary>
        public AssemblyCompilerParameters<TUnit> Parameters { get; private set; }


        /// <summary>
        /// Возвращает тип компиляции.
        /// </summary>
        public AssemblyCompilationType CompilationType { get; private set; }


        /// <summary>
        /// Возвращает информацию о компиляции.
        /// </summary>
        public AssemblyCompilationInfo<TUnit> CompilationInfo { get; private set; }


        /// <summary>
        /// Возвращает домен приложения.
        /// </summary>
        public AppDomain AppDomain { get; private set; }


        /// <summary>
        /// Возвращает имя компилятора.
        /// </summary>
        public string Name { get; private set; }


        /// <summary>
        /// Инициализирует новый экземпляр компилятора.
        /// </summary>
        /// <param name="name">Имя компилятора.</param>
        /// <param name="appDomain">Домен приложения.</param>
        /// <param name="units">Единицы компиляции.</param>
        public AssemblyAppDomainCompiler(string name, AppDomain appDomain, params TUnit[] units)
        {
        }


        /// <summary>
        /// Инициализирует новый экземпляр компилятора.
        /// </summary>
        /// <param name="name">Имя компилятора.</param>
        public AssemblyAppDomainCompiler(string name)
        {
        }


        /// <summary>
        /// Задает домен приложения.
        /// </summary>
        /// <param name="appDomain">Домен приложения.</param>
        public void SetAppDomain(AppDomain appDomain)
        {
        }


        /// <summary>
        /// Добавляет ссылки на сборки.
        /// </summary>
        /// <param name="references">Ссылки на сборки.</param>
        public void AddReferencedAssemblies(params string[] references)
        {
        }


        /// <summary>
        /// Выполняет компиляцию.
        /// </summary>
        /// <param name="compilationType">Тип компиляции.</param>
        /// <param name="compileOnlyNew">Компилировать только новые сборки.</param>
        /// <returns><see langword="true" />, если компиляция выполнена, иначе - <see langword="false" />.</returns>
        public bool Compile(AssemblyCompilationType compilationType = AssemblyCompilationType.Default, bool compileOnlyNew = false)
        {
            // This body returns the default value, so Compile reports false.
            return default(bool);
        }


        /// <summary>
        /// Выполняет скомпилированную сборку.
        /// </summary>
        /// <param name="parameters">Параметры выполнения.</param>
        /// <returns>Результат выполнения.</returns>
        public object Execute(params object[] parameters)
        {
            return default(object);
        }


        /// <summary>
        /// Выполняет скомпилированную сборку.
        /// </summary>
        /// <returns>Результат выполнения.</returns>
        public object Execute()
        {
            return default(object);
        }


        /// <summary>
        /// Вызывает действие в домене приложения.
        /// </summary>
        /// <param name="action">Действие.</param>
        /// <param name="parameters">Параметры вызова.</param>
        /// <returns>Результат вызова.</returns>
        public AssemblyCompilerInvokeResult Invoke(AssemblyCompilerAction<TUnit> action, AssemblyCompilerInvokeParameters parameters = null)
        {
            // The parameters argument may be omitted, in which case it defaults to null.
            return default(AssemblyCompilerInvokeResult);
        }


        /// <summary>
        /// Создает строку, представляющую текущий объект.
        /// </summary>
        /// <returns>Строка, представляющая текущий объект.</returns>
        public override string ToString()
        {
            return default(string);
        }


        /// <summary>
        /// This explicit implementation exposes the compilation information through the non-generic
        /// interface type.
        /// </summary>
        IAssemblyCompilationInfo IAssemblyCompiler<TUnit>.CompilationInfo
        {
            get { return default(IAssemblyCompilationInfo); }
        }


        /// <summary>
        /// This class derives from MarshalByRefObject so that the callback can be reached by
        /// reference across the domain boundary.
        /// </summary>
        class doCallBackClass : MarshalByRefObject
        {
            public readonly TCompiler Compiler;
            public readonly AssemblyCompilerInvokeParameters Parameters;
            public readonly AssemblyCompilerAction<TUnit> Action;


            public AssemblyCompilerInvokeResult Result { get; private set; }


            public void CallBack()
            {
            }
        }
    }
}
