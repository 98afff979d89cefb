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
            Compilers = new AssemblyCompilerCollection<TUnit>(this);
            SetAppDomain(appDomain);
        }


        /// <summary>
        /// Инициализирует новый экземпляр менеджера с доменом приложения с заданным именем.
        /// </summary>
        /// <param name="friendlyName">Имя домена приложения.</param>
        public AssemblyCompilerManager(string friendlyName)
            : this(AppDomain.CreateDomain(friendlyName, null, AppDomain.CurrentDomain.SetupInformation))
        {
        }


        /// <summary>
        /// Инициализирует новый экземпляр менеджера.
        /// </summary>
        public AssemblyCompilerManager()
            : this(AppDomain.CurrentDomain)
        {
        }


        /// <summary>
        /// Выгружает домен приложения.
        /// </summary>
        public void UnloadAppDomain()
        {
            AppDomain appDomain = AppDomain;
            // The compilers lose their domain first, so none of them keeps a proxy into the unloaded domain.
            SetAppDomain(null);
            if (appDomain != null)
            {
                AppDomain.Unload(appDomain);
            }
        }


        /// <summary>
        /// Задает домен приложения.
        /// </summary>
        /// <param name="appDomain">Домен приложения.</param>
        public void SetAppDomain(AppDomain appDomain)
        {
            AppDomain = appDomain;
            UpdateCompilers();
        }


        /// <summary>
        /// Обновляет компиляторы.
        /// </summary>
        public void UpdateCompilers()
        {
            foreach (var compiler in Compilers)
            {
                compiler.SetAppDomain(AppDomain);
            }
        }
    }
}
