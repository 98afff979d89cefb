using System;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Менеджер компиляторов сборок, работающих в одном домене приложения.
    /// </summary>
    /// <typeparam name="TUnit">Тип единицы компиляции.</typeparam>
    public class AssemblyCompilerManager<TUnit>
    {
        /// <summary>
        /// Возвращает коллекцию компиляторов.
        /// </summary>
        public AssemblyCompilerCollection<TUnit> Compilers { get; private set; }


        /// <summary>
        /// Возвращает домен приложения.
        /// </summary>
        public AppDomain AppDomain { get; private set; }


        /// <summary>
        /// Инициализирует новый экземпляр менеджера для заданного домена приложения.
        /// </summary>
        /// <param name="appDomain">Домен приложения.</param>
        public AssemblyCompilerManager(AppDomain appDomain)
        {
        }


        /// <summary>
        /// Инициализирует новый экземпляр менеджера с доменом приложения с заданным именем.
        /// </summary>
        /// <param name="friendlyName">Имя домена приложения.</param>
        public AssemblyCompilerManager(string friendlyName)
        {
        }


        /// <summary>
        /// Инициализирует новый экземпляр менеджера.
        /// </summary>
        public AssemblyCompilerManager()
        {
        }


        /// <summary>
        /// Выгружает домен приложения.
        /// </summary>
        public void UnloadAppDomain()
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
        /// Обновляет компиляторы.
        /// </summary>
        public void UpdateCompilers()
        {
        }
    }
}
