using System;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Class that models knowledge about variable.
	/// </summary>
	[Serializable]
	[ModelClass("Code", "Variable", NameProperty = "Name")]
	public class Variable : KnowledgeInsideRuleSet
	{
		#region Member variables

		private string variableType;
		private long versionsCountThreshold;
		/// <summary>
		/// Only this threshold gets a non-default start value; versionsCountThreshold starts at
		/// zero without passing its setter's check, and verify re-checks both.
		/// </summary>
		private ConfidenceFactor confidenceFactorThreshold = MetadataRules.DefaultConfidenceFactor;
		private StringReferenceCollection findUsingVariables;
		private StringReferenceCollection knowledgeDomains;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a name of this variable's type.
		/// </summary>
		/// <value>
		/// <para>A string value that specifies name of this variable's type.</para>
		/// <para>Default value is <b>null</b> reference.</para>
		/// <para>This property can not be set to an invalid name. See <see cref="VariableTypeRules.NameIsValid(String)"/> for more information about valid variable type names.</para>
		/// </value>
		/// <exception cref="RalsavelModelException">
		/// The value can not be assigned to this property, because it is not valid name of the variable type.
		/// </exception>
		[ModelProperty(Name = "VariableType")]
		public string VariableType
		{
			get { return variableType; }
			set
			{
				// Invalid names throw here. A variable made with the parameterless constructor
				// keeps a null type until assigned, and only verify reports that.
				AssertProperty(VariableTypeRules.NameIsValid(value), "VariableType");
				variableType = value;
			}
		}

		/// <summary>
		/// Gets or sets a maximal allowed count of variable versions setup.
		/// </summary>
		/// <value>Maximal allowed count of variable versions setup.</value>
		[ModelProperty(Name = "VersionsCountThreshold")]
		public long VersionsCountThreshold
		{
			get { return versionsCountThreshold; }
			set
			{
				AssertProperty(KnowledgeRules.VersionsCountThresholdIsValid(value), "VersionsCountThreshold");
				versionsCountThreshold = value;
			}
		}

		/// <summary>
		/// Gets or sets a confidence factor threshold.
		/// </summary>
		/// <value>A valid confidence factor threshold.</value>
		/// <exception cref="RalsavelModelException">
		/// The value can not be assigned to this property, because it is not valid confidence factor threshold.
		/// </exception>
		[ModelProperty(Name = "ConfidenceFactorThreshold")]
		public ConfidenceFactor ConfidenceFactorThreshold
		{
			get { return confidenceFactorThreshold; }
			set
			{
				AssertProperty(KnowledgeRules.ConfidenceFactorThresholdIsValid(value), "ConfidenceFactorThreshold");
				confidenceFactorThreshold = value;
			}
		}

		/// <summary>
		/// Gets a collection of variable names that are used in <see cref="FindStatement"/>.
		/// </summary>
		/// <value>
		/// <para>A <see cref="StringReferenceCollection"/> that contains variable names that are used in <see cref="FindStatement"/>.</para>
		/// <para>Name collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "FindUsingVariables")]
		public StringReferenceCollection FindUsingVariables
		{
			get
			{
				// Created lazily, so the getter never returns null; together with the setter's
				// null check this lets verify and findReferences use Count and Contains directly.
				if(findUsingVariables == null)
				{
					findUsingVariables = new StringReferenceCollection(null);
				}
				return findUsingVariables;
			}
			set
			{
				// Null is rejected; clear the collection instead of assigning null.
				AssertProperty(value != null, "FindUsingVariables");
				findUsingVariables = value;
			}
		}

		/// <summary>
		/// Gets or sets a collection of names of the knowledge domains in which this variable is defined.
		/// </summary>
		/// <value>
		/// <para>A <see cref="StringReferenceCollection"/> that contains names of knowledge domains in which this variable is defined.</para>
		/// <para>Name collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "KnowledgeDomains")]
		public StringReferenceCollection KnowledgeDomains
		{
			get
			{
				// Same lazy creation as FindUsingVariables; never null to callers.
				if(knowledgeDomains == null)
				{
					knowledgeDomains = new StringReferenceCollection(null);
				}
				return knowledgeDomains;
			}
			set
			{
				AssertProperty(value != null, "KnowledgeDomains");
				knowledgeDomains = value;
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="VariableFindMode"/> for this variable.
		/// </summary>
		/// <value>This variable's find mode.</value>
		[ModelProperty(Name = "FindMode")]
		public VariableFindMode FindMode { get; set; }

		/// <summary>
		/// Gets or sets a <see cref="VariableSetMode"/> for this variable.
		/// </summary>
		/// <value>This variable's set mode.</value>
		[ModelProperty(Name = "SetMode")]
		public VariableSetMode SetMode { get; set; }

		/// <summary>
		/// Gets or sets a procedure statement that is used to find an additional values for this variable during logical inference.
		/// </summary>
		[ModelProperty(Name = "FindStatement")]
		public ProcedureStatement FindStatement { get; set; }

		/// <summary>
		/// Gets or sets a procedure statement that is executed on initialization of this variable.
		/// </summary>
		[ModelProperty(Name = "InitializationStatement")]
		public ProcedureStatement InitializationStatement { get; set; }

		/// <summary>
		/// Gets or sets a procedure statement that is executed on completion of this variable.
		/// </summary>
		[ModelProperty(Name = "CompletionStatement")]
		public ProcedureStatement CompletionStatement { get; set; }

		#endregion

		#region Construct & destruct

		/// <summary>
		/// Initializes a new instance of the <see cref="Variable"/> class.
		/// </summary>
		public Variable()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Variable"/> class.
		/// </summary>
		/// <param name="name">This variable's name.</param>
		/// <param name="variableType">This variable's type name.</param>
		public Variable(string name, string variableType) : this()
		{
			Name = name;
			// Assigned after Name, so an invalid type name throws from the setter with Name
			// already set.
			VariableType = variableType;
		}

		#endregion

		#region Methods

		//IVerifiable

		/// <summary>
		/// <inheritdoc/>
		/// Internal implementation of verification functionality.
		/// </summary>
		/// <param name="arguments">
		/// <inheritdoc/>
		/// </param>
		protected override void verify(VerificationArguments arguments)
		{
			// Base checks run first, and the checks below add to the same arguments.
			base.verify(arguments);

			RuleSet ruleSet = GetRuleSet(arguments);

			VerifyProperty(
				KnowledgeRules.VersionsCountThresholdIsValid(VersionsCountThreshold),
				"VersionsCountThreshold", VerificationItemType.Error, arguments, null
			);
			VerifyProperty(
				KnowledgeRules.ConfidenceFactorThresholdIsValid(ConfidenceFactorThreshold),
				"ConfidenceFactorThreshold", VerificationItemType.Error, arguments, null
			);

			bool variableTypeIsValid = VariableTypeRules.NameIsValid(VariableType);
			VerifyProperty(variableTypeIsValid, "VariableType", VerificationItemType.Error, arguments, null);
			// The rule-set check runs only for a valid name, so a bad name yields one error rather
			// than two.
			if(variableTypeIsValid)
			{
				VerifyProperty(
					ruleSet.VariableTypeNameIsAllowed(VariableType),
					"VariableType", VerificationItemType.Error, arguments,
					string.Format("Тип переменной \"{0}\" не был корректно зарегистрирован в коллекции типов, которая указана в наборе продукций.", VariableType ?? string.Empty)
				);
			}

			// Only a warning: requirements without a FindStatement are kept and reported, not
			// treated as an error.
			VerifyProperty(
				FindUsingVariables.Count == 0 || FindStatement != null,
				"FindUsingVariables", VerificationItemType.Warning, arguments,
				"Были заданы переменные в коллекции FindUsingVariables, но выражение FindStatement не определено."
			);

			VerifyVariableNames(FindUsingVariables, "FindUsingVariables", arguments);
			// The self-reference check needs a name; an unnamed variable skips it.
			if(Name != null)
			{
				VerifyProperty(
					!FindUsingVariables.Contains(Name),
					"FindUsingVariables", VerificationItemType.Error, arguments,
					string.Format("В требованиях для выражения Find указано неверное имя переменной \"{0}\". Переменная не может использовать в выражении Find саму себя.", Name)
				);
			}

			VerifyKnowledgeDomainNames(KnowledgeDomains, "KnowledgeDomains", arguments);

			// Each statement is checked under its own label ("Find", "Initialization",
			// "Completion") so reported items can be told apart.
			VerifyStatement(FindStatement, "Find", arguments, null);
			VerifyStatement(InitializationStatement, "Initialization", arguments, null);
			VerifyStatement(CompletionStatement, "Completion", arguments, null);
		}

		/// <inheritdoc cref="KnowledgeInsideRuleSet.getParentCollection"/>
		protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
		{
			// Variables live in the rule set's Variables collection, which is what this override
			// reports as the parent.
			return ruleSet.Variables;
		}

		/// <inheritdoc cref="KnowledgeInsideRuleSet.findReferences"/>
		protected override void findReferences(KnowledgeReferencesFound foundReferences)
		{
			RuleSet ruleSet = foundReferences.RuleSet;

			// A goal entry is recorded against the rule set itself, under its "Goals" property.
			if(ContainsThis(ruleSet.Goals))
			{
				KnowledgeReference knowledgeReference = foundReferences.References.AddOrGet(ruleSet);
				knowledgeReference.Properties.AddOrGet("Goals");
			}

			foreach(Rule rule in ruleSet.Rules)
			{
				bool hasUsingVariableReference = ContainsThis(rule.UsingVariables);
				bool hasThenSetVariableReference = ContainsThis(rule.ThenSetVariables);
				bool hasElseSetVariableReference = ContainsThis(rule.ElseSetVariables);

				// AddOrGet gives one reference per rule, holding one property entry for each list
				// that names this variable.
				if(hasUsingVariableReference || hasThenSetVariableReference || hasElseSetVariableReference)
				{
					KnowledgeReference knowledgeReference = foundReferences.References.AddOrGet(rule);

					if(hasUsingVariableReference)
					{
						knowledgeReference.Properties.AddOrGet("UsingVariables");
					}
					if(hasThenSetVariableReference)
					{
						knowledgeReference.Properties.AddOrGet("ThenSetVariables");
					}
					if(hasElseSetVariableReference)
					{
						knowledgeReference.Properties.AddOrGet("ElseSetVariables");
					}
				}
			}
			// Other variables refer to this one only through their FindUsingVariables lists.
			foreach(Variable variable in ruleSet.Variables)
			{
				bool hasRequirementReference = ContainsThis(variable.FindUsingVariables);
				if(hasRequirementReference)
				{
					KnowledgeReference knowledgeReference = foundReferences.References.AddOrGet(variable);
					knowledgeReference.Properties.AddOrGet("FindUsingVariables");
				}
			}

			// Triggers count as references only when they fire on TriggerType.VariableKnown.
			FindTriggerReferences(TriggerType.VariableKnown, ruleSet, foundReferences);
		}

		#endregion
	}
}
