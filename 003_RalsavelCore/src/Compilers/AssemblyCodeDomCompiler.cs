namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Компилятор сборок из единиц CodeDOM.
    /// </summary>
    /// <typeparam name="TUnit">Тип единицы компиляции.</typeparam>
    public class AssemblyCodeDomCompiler<TUnit> : AssemblyAppDomainCompiler<TUnit, CodeDomCompilerMarshalByRef<TUnit>>
    {
        /// <summary>
        /// Добавляет единицы компиляции.
        /// </summary>
        /// <param name="units">Единицы компиляции.</param>
        public void AddUnits(params TUnit[] units)
        {
        }
    }
}
