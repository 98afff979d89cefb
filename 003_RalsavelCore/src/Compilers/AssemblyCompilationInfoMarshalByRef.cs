using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Информация о компиляции сборки, передаваемая между доменами приложения.
    /// </summary>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public sealed class AssemblyCompilationInfoMarshalByRef : MarshalByRefObject, IAssemblyCompilationInfo
    {
        /// <summary>
        /// Возвращает результаты компиляции.
        /// </summary>
        public CompilerResults Results { get; private set; }


        /// <summary>
        /// Возвращает значение, указывающее, скомпилирована ли сборка.
        /// </summary>
        public bool IsCompiled { get { return default(bool); } }


        /// <summary>
        /// Возвращает ошибки компиляции.
        /// </summary>
        public CompilerErrorCollection Errors { get { return default(CompilerErrorCollection); } }


        /// <summary>
        /// Возвращает вывод компилятора.
        /// </summary>
        public StringCollection Output { get { return default(StringCollection); } }


        /// <summary>
        /// Возвращает путь к скомпилированной сборке.
        /// </summary>
        public string OutputPath { get { return default(string); } }
    }
}
