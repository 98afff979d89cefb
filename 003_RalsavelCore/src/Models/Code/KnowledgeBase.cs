/*
 * Serializable root model of a rule knowledge base. It holds the name, rule sets, environments and
 * code generation parameters, and it takes the language, shell class, assembly and namespace
 * settings from the owning Core. GetDefaultEnvironment first calls AddDefaultEnvironment and only
 * then searches the environments. Public Verify goes through Core.VerifyKnowledgeBase, while the
 * protected verify step checks environments and then rule sets. Whole objects are saved and
 * restored with BinaryFormatter.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsavel.CodeDom;
using Ralsavel.Core.Interfaces.Code;
using Ralsavel.Core.Models.MetaData;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Core.Shells;
using Ralsavel.ObjectModel;
using Ralsavel.Reflection;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ModelClass("Code", "KnowledgeBase", NameProperty = "Name")]
	public class KnowledgeBase : CodeObject, IModelContainerExtension, IVerifiableRoot
	{
		public const string NameProperty = "Name";

		private string name;
		private KnowledgeCollection<RuleSet> ruleSets;
		private EnvironmentInfoCollection environments;
		private string defaultEnvironmentName;
		private CodeGenerationParameters codeGenerationParameters;
		
		#region Properties

		[ModelProperty(Name = "Name")]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				Contract.Requires(KnowledgeBase.NameIsValid(value));

				this.name = value;
			}
		}

		[ModelProperty(Name = "DefaultEnvironmentName")]
		public string DefaultEnvironmentName
		{
			get
			{
				// When read-only, the stored name is returned as it is, without checking it
				// against the environments.
				if (this.IsReadOnly)
				{
					Contract.Assume(this.defaultEnvironmentName != null);
					return this.defaultEnvironmentName;
				}

				// Otherwise a stored name is used only if the collection contains it as a key;
				// failing that, the last environment's name is returned, which needs at least one
				// environment.
				if (this.defaultEnvironmentName != null && this.environments.Contains(this.defaultEnvironmentName))
					return this.defaultEnvironmentName;

				Contract.Assume(this.environments.Count != 0);
				return this.environments[this.environments.Count - 1].Name;
			}
			set
			{
				Contract.Requires(EnvironmentInfo.NameIsValid(value));

				this.defaultEnvironmentName = value;
			}
		}

		/// <summary>
		/// Write-only; a read-only knowledge base should receive only a read-only collection, as
		/// the assertion states.
		/// </summary>
		[ModelProperty(Name = "Environments")]
		public EnvironmentInfoCollection Environments
		{
			set
			{
				Contract.Requires(value != null);
				Contract.Assert(!this.IsReadOnly || value.IsReadOnly);

				if (value == null)
					throw new ArgumentNullException("value");

				this.environments = value;
			}
		}

		[ModelProperty(Name = "RuleSets")]
		public KnowledgeCollection<RuleSet> RuleSets
		{
			set
			{
				Contract.Requires(value != null);
				Contract.Assert(!this.IsReadOnly || value.IsReadOnly);

				if (value == null)
					throw new ArgumentNullException("value");

				this.ruleSets = value;
			}
		}

		public CodeGenerationParameters CodeGenerationParameters
		{
			set
			{
				Contract.Requires(value != null);
				Contract.Assert(!this.IsReadOnly || value.IsReadOnly);

				if (value == null)
					throw new ArgumentNullException("value");

				this.codeGenerationParameters = value;
			}
		}

		[ModelProperty(Name = "Language")]
		public RegistryKey Language
		{
			get
			{
				// The getter follows Core.Frame.Language, giving the C# key for C# and the VB key
				// otherwise; the empty setter discards any value.
				CodeLanguage frameLang = this.Core.Frame.Language;

				if (frameLang == CodeLanguage.CSharp)
				{
					return CoreRegistry.CSharpLanguage;
				}

				Contract.Assert(frameLang == CodeLanguage.Vb);
				return CoreRegistry.VbLanguage;
			}
			set { }
		}

		[ModelProperty(Name = "ShellClasses")]
		public RegistryKey ShellClasses
		{
			get
			{
				CodeLanguage frameLang = this.Core.Frame.Language;

				if (frameLang == CodeLanguage.CSharp)
				{
					return CoreRegistry.CSharpShellClasses;
				}

				Contract.Assert(frameLang == CodeLanguage.Vb);
				return CoreRegistry.VbShellClasses;
			}
			set { }
		}

		[ModelProperty(Name = "ReferencedAssemblies")]
		public StringReferenceCollection ReferencedAssemblies
		{
			get
			{
				// Returns Core's collection itself; assigning through the empty setter has no
				// effect.
				return this.Core.ReferencedAssemblies;
			}
			set { }
		}

		[ModelProperty(Name = "DefaultUsingNamespaces")]
		public NamespaceCollection DefaultUsingNamespaces
		{
			get
			{
				return this.Core.DefaultUsingNamespaces;
			}
			set { }
		}
		#endregion
		
		public KnowledgeBase()
		{
		}

		public KnowledgeBase(string name) : this()
		{
			Contract.Requires(KnowledgeBase.NameIsValid(name));

			this.Name = name;
		}
		
		public EnvironmentInfo GetDefaultEnvironment()
		{
			// AddDefaultEnvironment runs first, so the search below works on a list that includes
			// any default environment it added.
			this.AddDefaultEnvironment();

			// ищем с конца - приоритетом считаем добавление вновь в конец списка
			string defaultName = this.DefaultEnvironmentName;
			// Matching here uses the exact name, while collection keys are lower-cased; when
			// nothing matches, the last environment is returned.
			for (int i = this.environments.Count - 1; i >= 0; i--)
			{
				if (this.environments[i].Name == defaultName)
					return this.environments[i];
			}
			EnvironmentInfo result = this.environments[this.environments.Count - 1];
			return result;
		}

		public bool AddDefaultEnvironment()
		{
			// The test goes through DefaultEnvironmentName, so when no stored default is found,
			// the name of the last environment is tested instead and is found; true means
			// EnvironmentInfo.Default was appended.
			if (!this.knowledgeBaseContainsDefaultEnvironment())
			{
				this.environments.Add(EnvironmentInfo.Default);
				return true;
			}
			return false;
		}

		public void Serialize(System.IO.Stream serializationStream)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			// BinaryFormatter writes the whole object graph reachable from this instance.
			formatter.Serialize(serializationStream, this);
		}

		protected override void verify(Verification.VerificationArguments arguments)
		{
			// Environments are verified before rule sets.
			this.environments.Verify(arguments);
			this.ruleSets.Verify(arguments);
		}

		public VerificationResults Verify()
		{
			Contract.Assume(this.Core != null);
			// Public verification goes through Core, which needs to be set.
			return this.Core.VerifyKnowledgeBase(this);
		}

		private bool knowledgeBaseContainsDefaultEnvironment()
		{
			Contract.Requires(this.DefaultEnvironmentName != null);

			bool result = this.environments.Contains(this.DefaultEnvironmentName);
			return result;
		}

		[Pure]
		public static bool NameIsValid(string name)
		{
			// Name rules are shared with rule sets through RuleSetRules.
			return RuleSetRules.NameIsValid(name);
		}
		
		public static KnowledgeBase Deserialize(Stream serializationStream)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			// The cast throws InvalidCastException if the stream's root object is of another type.
			KnowledgeBase result = (KnowledgeBase)formatter.Deserialize(serializationStream);

			return result;
		}
	}
}
