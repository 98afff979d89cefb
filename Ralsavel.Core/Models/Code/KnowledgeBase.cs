namespace Ralsavel.Core.Models.Code
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Представляет базу знаний в исходном коде.
    /// </summary>
    [Serializable]
    [ModelClass("Code", "KnowledgeBase", NameProperty = NameProperty)]
    public class KnowledgeBase : CodeObject, IModelContainerExtension, Verification.IVerifiableRoot
    {
        /// <summary>
        /// Представляет имя свойства <see cref="Name"/>.
        /// </summary>
        public const string NameProperty = "Name";

        /// <summary>
        /// Представляет имя файла сборки, которая содержит сгенерированный код базы знаний.
        /// </summary>
        private string name;

        /// <summary>
        /// Представляет наборы продукций базы знаний.
        /// </summary>
        private KnowledgeCollection<RuleSet> ruleSets;

        /// <summary>
        /// Представляет среды выполнения базы знаний.
        /// </summary>
        private EnvironmentInfoCollection environments;

        /// <summary>
        /// Представляет параметры генерации кода для сборки <see cref="KnowledgeBase"/>.
        /// </summary>
        private CodeGenerationParameters codeGenerationParameters;

        /// <summary>
        /// Представляет среду выполнения по умолчанию.
        /// </summary>
        private string defaultEnvironmentName = string.Empty;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="KnowledgeBase"/>.
        /// </summary>
        public KnowledgeBase()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="KnowledgeBase"/> 
        /// определённым именем.
        /// </summary>
        /// <param name="name">Имя класса.</param>
        public KnowledgeBase(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>
        /// Возвращает или задаёт имя файла сборки, которая содержит 
        /// сгенерированный код базы знаний.
        /// </summary>
        [ModelProperty(Name = NameProperty)]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.AssertProperty(NameIsValid(value), NameProperty);
                this.name = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт имя среды выполнения по умолчанию для 
        /// <see cref="KnowledgeBase"/>.
        /// </summary>
        [ModelProperty(Name = "DefaultEnvironmentName")]
        public string DefaultEnvironmentName
        {
            get
            {
                return this.defaultEnvironmentName;
            }

            set
            {
                this.AssertProperty(EnvironmentInfo.NameIsValid(value), "DefaultEnvironmentName");
                this.defaultEnvironmentName = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт среды выполнения базы знаний.
        /// </summary>
        [ModelProperty(Name = "Environments")]
        public EnvironmentInfoCollection Environments
        {
            get
            {
                if (this.environments == null)
                {
                    this.environments = new EnvironmentInfoCollection();
                }

                return this.environments;
            }

            set
            {
                this.AssertProperty(value != null, "Environments");
                this.environments = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт наборы продукций базы знаний.
        /// </summary>
        [ModelProperty(Name = "RuleSets")]
        public KnowledgeCollection<RuleSet> RuleSets
        {
            get
            {
                if (this.ruleSets == null)
                {
                    this.ruleSets = new KnowledgeCollection<RuleSet>();
                }

                return this.ruleSets;
            }

            set
            {
                this.AssertProperty(value != null, "RuleSets");
                this.ruleSets = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт параметры генерации кода для сборки 
        /// <see cref="KnowledgeBase"/>.
        /// </summary>
        public CodeGenerationParameters CodeGenerationParameters
        {
            get
            {
                if (this.codeGenerationParameters == null)
                {
                    this.codeGenerationParameters = new CodeGenerationParameters();
                }

                return this.codeGenerationParameters;
            }

            set
            {
                this.AssertProperty(value != null, "CodeGenerationParameters");
                this.codeGenerationParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the Language.
        /// </summary>
        /// <value>The Language.</value>
        [ModelProperty(Name = "Language")]
        public ObjectModel.RegistryKey Language
        {
            get
            {
                return this.CodeGenerationParameters.Language;
            }

            set
            {
                this.CodeGenerationParameters.Language = value;
            }
        }

        /// <summary>
        /// Gets or sets the shell classes.
        /// </summary>
        /// <value>The shell classes.</value>
        [ModelProperty(Name = "ShellClasses")]
        public ObjectModel.RegistryKey ShellClasses
        {
            get
            {
                return this.CodeGenerationParameters.ShellClasses;
            }

            set
            {
                this.CodeGenerationParameters.ShellClasses = value;
            }
        }

        /// <summary>
        /// Gets the referenced assemblies.
        /// </summary>
        [ModelProperty(Name = "ReferencedAssemblies")]
        public StringReferenceCollection ReferencedAssemblies
        {
            get
            {
                return this.CodeGenerationParameters.ReferencedAssemblies;
            }

            set
            {
                this.CodeGenerationParameters.ReferencedAssemblies = value;
            }
        }

        /// <summary>
        /// Gets the using default namespaces.
        /// </summary>
        [ModelProperty(Name = "DefaultUsingNamespaces")]
        public NamespaceCollection DefaultUsingNamespaces
        {
            get
            {
                return this.CodeGenerationParameters.DefaultUsingNamespaces;
            }

            set
            {
                this.CodeGenerationParameters.DefaultUsingNamespaces = value;
            }
        }

        /// <summary>
        /// Возвращает значение, определяющее, содержит ли <see cref="KnowledgeBase"/> 
        /// среду выполнения с именем <see cref="DefaultEnvironmentName"/>.
        /// </summary>
        /// <returns>
        /// <strong>True</strong>, если <see cref="KnowledgeBase"/> содержит среду выполнения 
        /// с именем <see cref="DefaultEnvironmentName"/>, иначе -- <strong>false</strong>.
        /// </returns>
        private bool knowledgeBaseContainsDefaultEnvironment()
        {
            return this.Environments.Contains(DefaultEnvironmentName);
        }

        /// <summary>
        /// Возвращает среду выполнения по умолчанию.
        /// </summary>
        /// <returns>Среда выполнения по умолчанию.</returns>
        public EnvironmentInfo GetDefaultEnvironment()
        {
            if (EnvironmentInfo.NameIsValid(this.DefaultEnvironmentName) && 
                this.knowledgeBaseContainsDefaultEnvironment())
            {
                return this.Environments[this.DefaultEnvironmentName];
            }

            return null;
        }

        /// <summary>
        /// Производит добавление в <see cref="Environments"/> среды выполнения по умолчанию.
        /// </summary>
        /// <returns>True, если среда выполнения по умолчанию была добавлена, 
        /// иначе -- false.</returns>
        public bool AddDefaultEnvironment()
        {
            if (this.Environments.Contains("Default"))
            {
                return false;
            }

            var environment = EnvironmentInfo.CreateDefault();
            this.Environments.Add(environment);

            this.DefaultEnvironmentName = environment.Name;
            return true;
        }

        /// <summary>
        /// Производит сериализацию <see cref="KnowledgeBase"/> в данный поток.
        /// </summary>
        /// <param name="serializationStream">Поток, в который производится 
        /// сериализация <see cref="KnowledgeBase"/>.</param>
        public void Serialize(Stream serializationStream)
        {
            var formatter = new BinaryFormatter();
            formatter.Serialize(serializationStream, this);
        }

        /// <summary>
        /// Производит верификацию свойств, доступных для автоматической проверки, 
        /// заполняя аргументы верификации -- <paramref name="arguments"/> предупреждениями 
        /// и ошибками, связанными с этими свойствами.
        /// </summary>
        /// <param name="arguments">Аргументы верификации.</param>
        protected override void verify(Verification.VerificationArguments arguments)
        {
            this.VerifyProperty(NameIsValid(this.Name), NameProperty, Verification.VerificationItemType.Error,
                arguments, null);

            bool environmentExists = this.Environments.Any();
            if (environmentExists)
            {
                bool defaultEnvironmentIsValid = EnvironmentInfo.NameIsValid(this.DefaultEnvironmentName);

                this.VerifyProperty(defaultEnvironmentIsValid, "DefaultEnvironmentName",
                    Verification.VerificationItemType.Error, arguments, null);
                if (defaultEnvironmentIsValid)
                {
                    this.VerifyProperty(this.knowledgeBaseContainsDefaultEnvironment(), "DefaultEnvironmentName",
                        Verification.VerificationItemType.Error, arguments,
                        string.Format("База знаний не содержит среды выполнения с именем \"{0}\".",
                            this.DefaultEnvironmentName));
                }
            }

            this.CodeGenerationParameters.Verify(arguments);

            this.VerifyProperty(environmentExists, "Environments", Verification.VerificationItemType.Warning,
                arguments, "База знаний должна иметь как минимум одну среду выполнения.");
            this.VerifyCollection<EnvironmentInfo>(this.Environments, arguments);

            bool ruleSetsExists = this.RuleSets.Any();
            this.VerifyProperty(ruleSetsExists, "RuleSets", Verification.VerificationItemType.Warning,
                arguments, "База знаний должна иметь как минимум один набор продукций.");
            this.VerifyCollection<RuleSet>(this.RuleSets, arguments);
        }
        
        /// <summary>
        /// Выполняет верификацию текущей модели и возвращает результаты верификации.
        /// </summary>
        /// <returns>Результаты верификации.</returns>
        public Verification.VerificationResults Verify()
        {
            return this.VerifyAsRoot();
        }

        /// <summary>
        /// Определяет, является ли указанное имя <see cref="KnowledgeBase"/> корректным.
        /// </summary>
        /// <param name="name">Имя <see cref="KnowledgeBase"/>.</param>
        /// <returns>True, если указанное имя <see cref="KnowledgeBase"/> корректно, 
        /// иначе -- false.</returns>
        public static bool NameIsValid(string name)
        {
            return ModelRules.PropertyIsValidNotEmptyString(name);
        }

        /// <summary>
        /// Производит десериализацию <see cref="KnowledgeBase"/> из данного потока.
        /// </summary>
        /// <param name="serializationStream">Поток, из которого производится 
        /// десериализация <see cref="KnowledgeBase"/>.</param>
        /// <returns>Десериализованный <see cref="KnowledgeBase"/>.</returns>
        public static KnowledgeBase Deserialize(Stream serializationStream)
        {
            var formatter = new BinaryFormatter();
            formatter.Binder = new RalsavelSerializationBinder();
            return (KnowledgeBase)formatter.Deserialize(serializationStream);
        }
    }
}
