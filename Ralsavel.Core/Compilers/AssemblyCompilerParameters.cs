using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Permissions;

using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Представляет параметры компиляции компилятора сборок системы.
    /// </summary>
    public sealed class AssemblyCompilerParameters<TUnit> : MarshalByRefObject, IResettable
    {
        /// <summary>
        /// Wraps a string so that null is stored as empty, while ValueNullIfEmpty turns empty back
        /// into null when handing values to CompilerParameters.
        /// </summary>
        private sealed class stringProperty
        {
            private string value;

            public string Value
            {
                get { return value; }
                // Null becomes empty, so the public getters never return null.
                set { this.value = value ?? string.Empty; }
            }

            public string ValueNullIfEmpty
            {
                get
                {
                    // value is never null here because the setter always replaces null with an
                    // empty string.
                    return value.Length == 0 ? null : value;
                }
            }

            public stringProperty(string value = null)
            {
                Value = value;
            }
        }

        private stringProperty compilerOptions;
        private stringProperty mainClass;
        private stringProperty outputAssembly;
        private stringProperty win32Resource;

        private int warningLevel;

        /// <summary>
        /// Получает или задает тип компиляции компилятору. После сброса равно <see cref="Ralsavel.Core.Compilers.AssemblyCompilationType.Default"/>.
        /// </summary>
        public AssemblyCompilationType CompilationType { get; set; }

        /// <summary>
        /// Получает или задает дополнительную платформо-ориентированную информацию.
        /// </summary>
        public string CompilerOptions
        {
            get { return compilerOptions.Value; }
            set { compilerOptions.Value = value; }
        }

        /// <summary>
        /// Получает или задает основной класс, в котором расположена точка входа.
        /// </summary>
        public string MainClass
        {
            get { return mainClass.Value; }
            set { mainClass.Value = value; }
        }

        /// <summary>
        /// Получает или задает путь, в котором сохраняется программный файл.
        /// </summary>
        public string OutputAssembly
        {
            get { return outputAssembly.Value; }
            set { outputAssembly.Value = value; }
        }

        /// <summary>
        /// Получает или задает информацию о версии песурса для компиляции, а также (опционально) путь к файлу-источнику.
        /// </summary>
        public string Win32Resource
        {
            get { return win32Resource.Value; }
            set { win32Resource.Value = value; }
        }

        /// <summary>
        /// Получает или задает значение, указывающее, будет ли создаваемый объект содержаться в памяти.
        /// </summary>
        public bool GenerateInMemory { get; set; }

        /// <summary>
        /// Получает или задает значение, указывающее, будет ли создаваемый объект содержать отладочную информацию.
        /// Количество отладочной информации, генерируемой в сборке, определяется рабочей программой, выполняющей компиляцию. Например, если для JScript.NET установлено
        /// <c>{ if(debugOn){Debug.WriteLine();} }</c>, а debugOn - константа, имеющая значение False, то вывод отладочной информации производиться не будет.
        /// В большинстве языков это вызывает создание файлов имя_сборки.pdb, которые определяют объединение исходного кода с объектным кодом.
        /// </summary>
        public bool IncludeDebugInformation { get; set; }

        /// <summary>
        /// Получает или задает значение true для указания того, что все предупреждения обрабатываются как ошибки, и в этом случае выходной объект сохраняться не будет.
        /// Значение по умолчанию false.
        /// </summary>
        public bool TreatWarningsAsErrors { get; set; }

        /// <summary>
        /// Получает или задает уровень уведомления, установленный для предупреждений при компиляции.
        /// Любой уровень меньше <c>0</c> будет автоматически преобразован в <c>-1</c>, указывавющий, что уровень уведомлений не задан.
        /// </summary>
        public int WarningLevel
        {
            get { return warningLevel; }
            set
            {
                // All negatives collapse to -1, meaning no warning level is set; for example -5 is
                // stored as -1.
                if (value < 0) { warningLevel = -1; }
                else { warningLevel = value; }
            }
        }

        /// <summary>
        /// Получает коллекцию строк, указывающих имена внедренных файлов ресурсов, которые компилятор будет копировать в свой результирующий объект.
        /// Чтобы скомпилировать с помощью ресурса файла .resx, необходимо использовать System.CodeDom.Compiler.CodeCompiler для его преобразования с учетом локали,
        /// прежде чем выполнять компиляцию. Чтобы получить доступ к ресурсу во время выполнения, необходимо использовать ResourceManager.
        /// </summary>
        public ObjectCollection<string> EmbeddedResources { get; private set; }

        /// <summary>
        /// Получает коллекцию строк, указывающих имена связанных файлов ресурсов, которые компилятор будет копировать в свой результирующий объект.
        /// Чтобы скомпилировать с помощью ресурса файла .resx, необходимо использовать System.CodeDom.Compiler.CodeCompiler для его преобразования с учетом локали,
        /// прежде чем выполнять компиляцию. Чтобы получить доступ к ресурсу во время выполнения, необходимо использовать ResourceManager.
        /// </summary>
        public ObjectCollection<string> LinkedResources { get; private set; }

        /// <summary>
        /// Получает коллекцию строк, указывающих имена сборок для ссылки, которые компилятор будет использовать при создании объекта.
        /// </summary>
        public ObjectCollection<string> ReferencedAssemblies { get; private set; }

        /// <summary>
        /// Получает коллекцию юнитов компиляции.
        /// </summary>
        public ObjectCollection<TUnit> Units { get; private set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyCompilerParameters{TUnit}"/> со значениями по умолчанию свойств.
        /// </summary>
        public AssemblyCompilerParameters()
        {
            // The string holders must exist before Reset runs, since Reset writes through them.
            compilerOptions = new stringProperty();
            mainClass = new stringProperty();
            outputAssembly = new stringProperty();
            win32Resource = new stringProperty();

            warningLevel = -1;

            // Unique collections hold each entry only once, so duplicate references or units are
            // stored once.
            EmbeddedResources = new UniqueObjectCollection<string>();
            LinkedResources = new UniqueObjectCollection<string>();
            ReferencedAssemblies = new UniqueObjectCollection<string>();
            Units = new UniqueObjectCollection<TUnit>();

            // Reset sets the real defaults, including GenerateInMemory true, which differs from
            // the plain field default.
            Reset();
        }

        /// <summary>
        /// Возвращает тип компиляции, заменяя тип компиляции, равный <see cref="Ralsavel.Core.Compilers.AssemblyCompilationType.Default"/>, на другой заданный тип.
        /// В случае, когда тип компиляции текущего экземпляра не равен <see cref="Ralsavel.Core.Compilers.AssemblyCompilationType.Default"/>, то переданное значение
        /// <paramref name="overrideType"/> не учитывается.
        /// </summary>
        public AssemblyCompilationType GetCompilationType(AssemblyCompilationType overrideType)
        {
            // Default defers to the caller's type; when that is Default as well, the result is
            // ClassLibrary, so Default is never returned.
            if (CompilationType == AssemblyCompilationType.Default) {
                if (overrideType != AssemblyCompilationType.Default) { return overrideType; }
                else { return AssemblyCompilationType.ClassLibrary; }
            }
            else {
                return CompilationType;
            }
        }

        /// <summary>
        /// Получает массив строк, указывающих имена внедренных файлов ресурсов, которые компилятор будет копировать в свой результирующий объект.
        /// </summary>
        public string[] GetEmbeddedResources()
        {
            return EmbeddedResources.ToArray();
        }

        /// <summary>
        /// Получает массив строк, указывающих имена связанных файлов ресурсов, которые компилятор будет копировать в свой результирующий объект.
        /// </summary>
        public string[] GetLinkedResources()
        {
            return LinkedResources.ToArray();
        }

        /// <summary>
        /// Получает массив строк, указывающих имена сборок для ссылки, которые компилятор будет использовать при создании объекта.
        /// </summary>
        public string[] GetReferencedAssemblies()
        {
            return ReferencedAssemblies.ToArray();
        }

        /// <summary>
        /// Получает массив юнитов компиляции.
        /// </summary>
        public TUnit[] GetUnits()
        {
            return Units.ToArray();
        }

        /// <summary>
        /// Устанавливает все значения параметров компиляции из другого экземпляра класса <see cref="AssemblyCompilerParameters{TUnit}"/>.
        /// </summary>
        public void Setup(AssemblyCompilerParameters<TUnit> parameters)
        {
            // Source collections are copied into arrays before Reset, so passing this same
            // instance still copies its values instead of clearing them first.
            string[] resources = parameters.GetEmbeddedResources();
            string[] linkedResources = parameters.GetLinkedResources();
            string[] references = parameters.GetReferencedAssemblies();
            TUnit[] units = parameters.GetUnits();

            Reset();

            CompilationType = parameters.CompilationType;
            CompilerOptions = parameters.CompilerOptions;
            MainClass = parameters.MainClass;
            OutputAssembly = parameters.OutputAssembly;
            Win32Resource = parameters.Win32Resource;

            GenerateInMemory = parameters.GenerateInMemory;
            IncludeDebugInformation = parameters.IncludeDebugInformation;
            TreatWarningsAsErrors = parameters.TreatWarningsAsErrors;
            // Going through the setter keeps any negative level normalized to -1.
            WarningLevel = parameters.WarningLevel;

            EmbeddedResources.AddRange(resources);
            LinkedResources.AddRange(linkedResources);
            ReferencedAssemblies.AddRange(references);
            Units.AddRange(units);
        }

        /// <summary>
        /// Устанавливает все значения параметров компиляции из другого экземпляра класса <see cref="CompilerParameters"/>.
        /// </summary>
        /// <exception cref="SecurityException">The immediate caller does not have infrastructure permission.</exception>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public void Setup(CompilerParameters parameters, params TUnit[] units)
        {
            // CompilerParameters turns GenerateExecutable into a plain flag, so it can only become
            // Executable or ClassLibrary, never Default.
            StringCollection resources = parameters.EmbeddedResources;
            StringCollection linkedResources = parameters.LinkedResources;
            StringCollection references = parameters.ReferencedAssemblies;

            // Reset runs first so collections are replaced, not merged with existing entries.
            Reset();

            CompilationType = parameters.GenerateExecutable ? AssemblyCompilationType.Executable : AssemblyCompilationType.ClassLibrary;
            // Null option strings from CompilerParameters are stored as empty through the string
            // holders.
            CompilerOptions = parameters.CompilerOptions;
            MainClass = parameters.MainClass;
            OutputAssembly = parameters.OutputAssembly;
            Win32Resource = parameters.Win32Resource;

            GenerateInMemory = parameters.GenerateInMemory;
            IncludeDebugInformation = parameters.IncludeDebugInformation;
            TreatWarningsAsErrors = parameters.TreatWarningsAsErrors;
            WarningLevel = parameters.WarningLevel;

            copyStrings(resources, EmbeddedResources);
            copyStrings(linkedResources, LinkedResources);
            copyStrings(references, ReferencedAssemblies);
            // Units do not come from CompilerParameters and are taken from the extra argument.
            Units.AddRange(units);
        }

        /// <summary>
        /// Восстанавливает все значения по умолчанию.
        /// </summary>
        public void Reset()
        {
            EmbeddedResources.Clear();
            LinkedResources.Clear();
            ReferencedAssemblies.Clear();
            Units.Clear();

            CompilationType = AssemblyCompilationType.Default;
            CompilerOptions = string.Empty;
            MainClass = string.Empty;
            OutputAssembly = string.Empty;
            Win32Resource = string.Empty;

            GenerateInMemory = true;
            IncludeDebugInformation = false;
            TreatWarningsAsErrors = false;
            WarningLevel = -1;
        }

        /// <summary>
        /// Создает и возвращает новый экземпляр класса <see cref="System.CodeDom.Compiler.CompilerParameters"/>, устанавливая его параметры компиляции в свойства текущего экземпляра.
        /// </summary>
        /// <exception cref="SecurityException">The immediate caller does not have infrastructure permission.</exception>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public CompilerParameters GetCompilerParameters(AssemblyCompilationType compilationType)
        {
            CompilerParameters parameters = new CompilerParameters();

            // The caller's compilation type decides the output kind; CompilationType on this
            // instance is not read here, so use GetCompilationType to resolve Default first.
            parameters.GenerateExecutable = compilationType == AssemblyCompilationType.Executable;
            // Empty strings are passed as null so that unset options stay unset in
            // CompilerParameters.
            parameters.CompilerOptions = compilerOptions.ValueNullIfEmpty;
            parameters.MainClass = mainClass.ValueNullIfEmpty;
            parameters.OutputAssembly = outputAssembly.ValueNullIfEmpty;
            parameters.Win32Resource = win32Resource.ValueNullIfEmpty;

            parameters.GenerateInMemory = GenerateInMemory;
            parameters.IncludeDebugInformation = IncludeDebugInformation;
            parameters.TreatWarningsAsErrors = TreatWarningsAsErrors;
            parameters.WarningLevel = WarningLevel;

            // Copying into the new instance's own collections keeps them separate from this
            // instance's collections.
            copyStrings(EmbeddedResources, parameters.EmbeddedResources);
            copyStrings(LinkedResources, parameters.LinkedResources);
            copyStrings(ReferencedAssemblies, parameters.ReferencedAssemblies);

            return parameters;
        }

        private static void copyStrings(StringCollection source, ICollection<string> dest)
        {
            foreach (string s in source) {
                dest.Add(s);
            }
        }

        private static void copyStrings(ICollection<string> source, StringCollection dest)
        {
            foreach (string s in source) {
                dest.Add(s);
            }
        }
    }
}
