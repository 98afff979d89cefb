namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Компилятор сборок из единиц CodeDOM.
    /// </summary>
    /// <typeparam name="TUnit">Тип единицы компиляции.</typeparam>
    public class AssemblyCodeDomCompiler<TUnit> : AssemblyAppDomainCompiler<TUnit, CodeDomCompilerMarshalByRef<TUnit>>
    {
        public AssemblyCodeDomCompiler(string name, System.AppDomain appDomain, params TUnit[] units) : base(name, appDomain, units) { }

        public AssemblyCodeDomCompiler(string name) : base(name) { }

        /// <summary>
        /// Добавляет единицы компиляции.
        /// </summary>
        /// <param name="units">Единицы компиляции.</param>
        public void AddUnits(params TUnit[] units)
        {
        }
    }
}
