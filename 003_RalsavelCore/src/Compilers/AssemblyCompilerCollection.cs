using System.Collections.ObjectModel;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Коллекция компиляторов сборок с доступом по имени.
    /// </summary>
    /// <typeparam name="TUnit">Тип единицы компиляции.</typeparam>
    public sealed class AssemblyCompilerCollection<TUnit> : KeyedCollection<string, IAssemblyAppDomainCompiler<TUnit>>
    {
        /// <summary>
        /// This field refers to the manager that owns the collection.
        /// </summary>
        readonly AssemblyCompilerManager<TUnit> manager;


        void checkItem(IAssemblyAppDomainCompiler<TUnit> item, string itemName)
        {
        }


        void checkItemName(string itemName)
        {
        }


        void setAppDomain(IAssemblyAppDomainCompiler<TUnit> item)
        {
        }


        /// <summary>
        /// Возвращает последний добавленный компилятор.
        /// </summary>
        public IAssemblyAppDomainCompiler<TUnit> LastItem { get; private set; }


        /// <summary>
        /// Выполняет компиляцию всех компиляторов коллекции.
        /// </summary>
        /// <param name="compilationType">Тип компиляции.</param>
        /// <param name="compileOnlyNew">Компилировать только новые сборки.</param>
        /// <returns>Количество скомпилированных сборок.</returns>
        public int CompileAll(AssemblyCompilationType compilationType = AssemblyCompilationType.Default, bool compileOnlyNew = false)
        {
            return default(int);
        }


        /// <summary>
        /// Compilers are keyed by the string returned here, so duplicate keys are rejected when
        /// items are inserted.
        /// </summary>
        protected override string GetKeyForItem(IAssemblyAppDomainCompiler<TUnit> item)
        {
            return default(string);
        }


        /// <summary>
        /// This override intercepts both Add and Insert, so every compiler added to the collection
        /// passes through it.
        /// </summary>
        protected override void InsertItem(int index, IAssemblyAppDomainCompiler<TUnit> item)
        {
        }


        /// <summary>
        /// This override intercepts replacement by index.
        /// </summary>
        protected override void SetItem(int index, IAssemblyAppDomainCompiler<TUnit> item)
        {
        }
    }
}
