using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Core.Models;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Class that models set of rules (rule-based algorithm) as object.
	/// </summary>
	/// <remarks>
	/// Knowledge base contains collection
	/// of objects of this type. Root <see cref="RuleSet"/> object can be saved or loaded using <see cref="RuleSet.Serialize(System.IO.Stream)"/> or <see cref="RuleSet.Deserialize(System.IO.Stream)"/>
	/// methods.
	/// </remarks>
	[Serializable]
	[ModelClass("Code", "RuleSet", NameProperty = "Name")]
	public class RuleSet : Knowledge, IVerifiableRoot
	{
		#region Resources

		/// <summary>
		/// Gets or sets a provider of built-in resources (i.e. external functions).
		/// </summary>
		/// <value>
		/// <para>A provider of built-in resources (i.e. external functions).</para>
		/// <para>Default value is <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "Resources")]
		public ResourceProvider Resources { get; set; }
		#endregion
		
		#region Member variables

		private ConfidenceFactor fullPrecisionFactor = ConfidenceFactor.DefaultFullPrecisionFactor;
		private ConfidenceFactor confidenceFactorThreshold = MetadataRules.DefaultConfidenceFactor;
		private long versionsCountThreshold;
		private int circularityThreshold;
		private int circularityGroupThreshold;
		private long maxSetCount;
		private long maxRollbackCount;
		private double realTypeEpsilon = 1e-10;

		private KnowledgeCollection<Rule> rules;
		private KnowledgeCollection<MetaRule> metaRules;
		private KnowledgeCollection<KnowledgeDomain> knowledgeDomains;
		private KnowledgeCollection<Variable> variables;
		private KnowledgeCollection<TriggerKnowledge> customTriggers;
		private StringReferenceCollection goals;
		private StringReferenceCollection initialKnowledgeDomains;
		private RegistryKey variableTypeCollection = ModelRegistry.DefaultVariableTypeCollection;
		private StrategySettings strategySettings;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a full precision factor.
		/// </summary>
		[ModelProperty(Name = "FullPrecisionFactor")]
		public ConfidenceFactor FullPrecisionFactor
		{
			get { return fullPrecisionFactor; }
			set
			{
				AssertProperty(value.IsValid(), "FullPrecisionFactor");
				fullPrecisionFactor = value;
			}
		}

		/// <summary>
		/// Gets or sets circularity threshold.
		/// </summary>
		/// <value>A valid circularity threshold.</value>
		[ModelProperty(Name = "CircularityThreshold")]
		public int CircularityThreshold
		{
			get { return circularityThreshold; }
			set
			{
				AssertProperty(KnowledgeRules.CircularityThresholdIsValid(value), "CircularityThreshold");
				circularityThreshold = value;
			}
		}

		/// <summary>
		/// Gets or sets circularity group threshold.
		/// </summary>
		/// <value>A valid circularity group threshold.</value>
		[ModelProperty(Name = "CircularityGroupThreshold")]
		public int CircularityGroupThreshold
		{
			get { return circularityGroupThreshold; }
			set
			{
				AssertProperty(KnowledgeRules.MaxGroupLengthThresholdIsValid(value), "CircularityGroupThreshold");
				circularityGroupThreshold = value;
			}
		}

		/// <summary>
		/// Gets or sets maximal allowed count of each variable setup.
		/// </summary>
		/// <value>Maximal allowed count of each variable setup.</value>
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
		/// Gets or sets maximal set count.
		/// </summary>
		/// <value>Maximal set count.</value>
		[ModelProperty(Name = "MaxSetCount")]
		public long MaxSetCount
		{
			get { return maxSetCount; }
			set
			{
				AssertProperty(KnowledgeRules.MaxSetCountIsValid(value), "MaxSetCount");
				maxSetCount = value;
			}
		}

		///<summary>
		/// Gets or sets maximal allowed count of rollbacks.
		///</summary>
		///<value>Maximal count of rollbacks.</value>
		[ModelProperty(Name = "MaxRollbackCount")]
		public long MaxRollbackCount
		{
			get { return maxRollbackCount; }
			set
			{
				AssertProperty(KnowledgeRules.MaxRollbackCountIsValid(value), "MaxRollbackCount");
				maxRollbackCount = value;
			}
		}

		/// <summary>
		/// Gets or sets epsilon value of <b>Real</b> variable type.
		/// </summary>
		/// <value>Epsilon value of <b>Real</b> variable type.</value>
		[ModelProperty(Name = "RealTypeEpsilon")]
		public double RealTypeEpsilon
		{
			get { return realTypeEpsilon; }
			set
			{
				AssertProperty(VariableTypeRules.EpsilonIsValid(value), "RealTypeEpsilon");
				realTypeEpsilon = value;
			}
		}

		/// <summary>
		/// Gets a collection of names of the variables representing algorithm goals.
		/// </summary>
		/// <value>
		/// <para>A <see cref="StringReferenceCollection"/> that contains names of variables representing algorithm goals.</para>
		/// <para>Name collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "Goals")]
		public StringReferenceCollection Goals
		{
			get
			{
				if(goals == null)
				{
					goals = new StringReferenceCollection(null);
				}
				return goals;
			}
			set
			{
				AssertProperty(value != null, "Goals");
				goals = value;
			}
		}

		/// <summary>
		/// Gets a sequence of names of knowledge domains that are initial.
		/// </summary>
		/// <value>
		/// <para>A <see cref="StringReferenceCollection"/> that contains names of initial knowledge domains.</para>
		/// <para>Name collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "InitialKnowledgeDomains")]
		public StringReferenceCollection InitialKnowledgeDomains
		{
			get
			{
				if(initialKnowledgeDomains == null)
				{
					initialKnowledgeDomains = new StringReferenceCollection(null);
				}
				return initialKnowledgeDomains;
			}
			set
			{
				AssertProperty(value != null, "InitialKnowledgeDomains");
				initialKnowledgeDomains = value;
			}
		}

		/// <summary>
		/// Gets or sets a key of the variable type collection implementing <see cref="VariableTypeRegistryItem"/>.
		/// </summary>
		/// <value>
		/// <para>A key of the variable type collection in the variable type registry.</para>
		/// </value>
		[ModelProperty(Name = "VariableTypeCollection")]
		public RegistryKey VariableTypeCollection
		{
			get { return variableTypeCollection; }
			set
			{
				AssertProperty(value.IsValid(), "VariableTypeCollection");
				variableTypeCollection = value;
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="VariableFindMode"/> for variables in this knowledge base.
		/// </summary>
		/// <value>
		/// Default variable find mode for variables in this knowledge base.
		/// </value>
		[ModelProperty(Name = "FindMode")]
		public VariableFindMode FindMode { get; set; }

		/// <summary>
		/// Gets or sets a <see cref="VariableSetMode"/> for variables in this knowledge base.
		/// </summary>
		/// <value>
		/// Default variable set mode for variables in this knowledge base.
		/// </value>
		[ModelProperty(Name = "SetMode")]
		public VariableSetMode SetMode { get; set; }

		/// <summary>
		/// Gets or sets a <see cref="RuleExecutionMode"/> that is used in the algorithm.
		/// </summary>
		/// <value>
		/// A <see cref="RuleExecutionMode"/> for rules in this knowlegedge base.
		/// </value>
		[ModelProperty(Name = "RuleExecutionMode")]
		public RuleExecutionMode RuleExecutionMode { get; set; }

		///<summary>
		/// Gets or sets a value that declares whether rollbacks are forbidden.
		///</summary>
		[ModelProperty(Name = "ForbidRollbacking")]
		public bool ForbidRollbacking { get; set; }

		/// <summary>
		/// Gets a collection of <see cref="Rule"/> objects of this rule set.
		/// </summary>
		/// <value>
		/// <para>A <see cref="KnowledgeCollection{Rule}"/> that contains objects of <see cref="Rule"/> type.</para>
		/// <para>Collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "Rules")]
		public KnowledgeCollection<Rule> Rules
		{
			get
			{
				if(rules == null)
				{
					rules = new KnowledgeCollection<Rule>();
				}
				return rules;
			}
			set
			{
				AssertProperty(value != null, "Rules");
				rules = value;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="MetaRule"/> objects of this rule set.
		/// </summary>
		/// <value>
		/// <para>A <see cref="KnowledgeCollection{MetaRule}"/> that contains objects of <see cref="MetaRule"/> type.</para>
		/// <para>Collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "MetaRules")]
		public KnowledgeCollection<MetaRule> MetaRules
		{
			get
			{
				if(metaRules == null)
				{
					metaRules = new KnowledgeCollection<MetaRule>();
				}
				return metaRules;
			}
			set
			{
				AssertProperty(value != null, "MetaRules");
				metaRules = value;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="KnowledgeDomain"/> objects of this rule set.
		/// </summary>
		/// <value>
		/// <para>A <see cref="KnowledgeCollection{KnowledgeDomain}"/> that contains objects of <see cref="KnowledgeDomain"/> type.</para>
		/// <para>Collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "KnowledgeDomains")]
		public KnowledgeCollection<KnowledgeDomain> KnowledgeDomains
		{
			get
			{
				if(knowledgeDomains == null)
				{
					knowledgeDomains = new KnowledgeCollection<KnowledgeDomain>();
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
		/// Gets a collection of <see cref="Variable"/> objects of this rule set.
		/// </summary>
		/// <value>
		/// <para>A <see cref="KnowledgeCollection{Variable}"/> that contains objects of <see cref="Variable"/> type.</para>
		/// <para>Collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "Variables")]
		public KnowledgeCollection<Variable> Variables
		{
			get
			{
				if(variables == null)
				{
					variables = new KnowledgeCollection<Variable>();
				}
				return variables;
			}
			set
			{
				AssertProperty(value != null, "Variables");
				variables = value;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="TriggerKnowledge"/> objects that available in rule-based algorithm.
		/// </summary>
		/// <value>
		/// <para>A <see cref="KnowledgeCollection{TriggerKnowledge}"/> that contains objects of <see cref="TriggerKnowledge"/> type.</para>
		/// <para>Collection is not allowed to be <b>null</b>.</para>
		/// </value>
		[ModelProperty(Name = "CustomTriggers")]
		public KnowledgeCollection<TriggerKnowledge> CustomTriggers
		{
			get
			{
				if(customTriggers == null)
				{
					customTriggers = new KnowledgeCollection<TriggerKnowledge>();
				}
				return customTriggers;
			}
			set
			{
				AssertProperty(value != null, "CustomTriggers");
				customTriggers = value;
			}
		}

		/// <summary>
		/// Gets or sets the initializing procedure statement.
		/// </summary>
		[ModelProperty(Name = "InitializingStatement")]
		public ProcedureStatement InitializingStatement { get; set; }

		/// <summary>
		/// Gets or sets the initialized procedure statement.
		/// </summary>
		[ModelProperty(Name = "InitializedStatement")]
		public ProcedureStatement InitializedStatement { get; set; }

		/// <summary>
		/// Gets or sets the completing procedure statement.
		/// </summary>
		[ModelProperty(Name = "CompletingStatement")]
		public ProcedureStatement CompletingStatement { get; set; }

		/// <summary>
		/// Gets or sets the completed procedure statement.
		/// </summary>
		[ModelProperty(Name = "CompletedStatement")]
		public ProcedureStatement CompletedStatement { get; set; }

		/// <summary>
		/// Gets or sets a procedure statement that is executed when any error occurs.
		/// </summary>
		[ModelProperty(Name = "ErrorStatement")]
		public ProcedureStatement ErrorStatement { get; set; }

		public StrategySettings StrategySettings
		{
			get
			{
				if(strategySettings == null)
				{
					strategySettings = new StrategySettings();
				}
				return strategySettings;
			}
			set
			{
				AssertProperty(value != null, "StrategyContext");
				strategySettings = value;
			}
		}

		[ModelProperty(Name = "StatementAggregationStrategy")]
		public RegistryKey StatementAggregationStrategy
		{
			get { return StrategySettings.StatementAggregationStrategy; }
			set { StrategySettings.StatementAggregationStrategy = value; }
		}
		[ModelProperty(Name = "StatementIntersectionStrategy")]
		public RegistryKey StatementIntersectionStrategy
		{
			get { return StrategySettings.StatementIntersectionStrategy; }
			set { StrategySettings.StatementIntersectionStrategy = value; }
		}
		[ModelProperty(Name = "ConditionAggregationStrategy")]
		public RegistryKey ConditionAggregationStrategy
		{
			get { return StrategySettings.ConditionAggregationStrategy; }
			set { StrategySettings.ConditionAggregationStrategy = value; }
		}
		[ModelProperty(Name = "ConditionIntersectionStrategy")]
		public RegistryKey ConditionIntersectionStrategy
		{
			get { return StrategySettings.ConditionIntersectionStrategy; }
			set { StrategySettings.ConditionIntersectionStrategy = value; }
		}
		[ModelProperty(Name = "RuleIntersectionStrategy")]
		public RegistryKey RuleIntersectionStrategy
		{
			get { return StrategySettings.RuleIntersectionStrategy; }
			set { StrategySettings.RuleIntersectionStrategy = value; }
		}
		[ModelProperty(Name = "ConflictStrategy")]
		public RegistryKey ConflictStrategy
		{
			get { return StrategySettings.ConflictStrategy; }
			set { StrategySettings.ConflictStrategy = value; }
		}
		[ModelProperty(Name = "SelectionStrategy")]
		public RegistryKey SelectionStrategy
		{
			get { return StrategySettings.SelectionStrategy; }
			set { StrategySettings.SelectionStrategy = value; }
		}
		public RegistryKey AggregationStrategy
		{
			set { StrategySettings.AggregationStrategy = value; }
		}
		public RegistryKey IntersectionStrategy
		{
			set { StrategySettings.IntersectionStrategy = value; }
		}
		#endregion

		#region Construct & destruct

		/// <summary>
		/// Initializes a new instance of the <see cref="RuleSet"/> class.
		/// </summary>
		public RuleSet()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RuleSet"/> class.
		/// </summary>
		/// <param name="name">This rule set name.</param>
		/// <param name="rules">
		/// Sequence of rules in this set. May be <b>null</b> if no rules must be added to
		/// this set initially. Also if this object is <b>null</b>, an empty set will be
		/// assigned to <see cref="Rules"/> property.
		/// </param>
		/// <param name="variables">
		/// Sequence of variables in this set. May be <b>null</b> if no variables must be added
		/// to this set initially. Also if this object is <b>null</b>, an empty set will be
		/// assigned to <see cref="Variables"/> property.
		/// </param>
		/// <param name="goals">
		/// Sequence of target variable names in this set. May be <b>null</b> if no goals must
		/// be added to this set initially. Also if this object is <b>null</b>, an empty set
		/// will be assigned to <see cref="Goals"/> property.
		/// </param>
		public RuleSet(string name, IEnumerable<Rule> rules = null, IEnumerable<Variable> variables = null, IEnumerable<string> goals = null)
		{
			Name = name;
			Rules = new KnowledgeCollection<Rule>(rules);
			Variables = new KnowledgeCollection<Variable>(variables);
			Goals = new StringReferenceCollection(goals);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Defines whether provided variable type name is allowed in this set.
		/// </summary>
		/// <param name="variableTypeName">Name to check.</param>
		/// <returns>
		/// A function returns <b>true</b> if variable type name is allowed in this set, otherwise
		/// returns <b>false</b>.
		/// </returns>
		public bool VariableTypeNameIsAllowed(string variableTypeName)
		{
			if(variableTypeName == null)
			{
				return false;
			}

			VariableTypeRegistryItem variableTypeCollectionRegistryItem;
			bool tryGetItemSucceed = ModelRegistry.VariableTypeRegistry.TryGetItem(VariableTypeCollection, out variableTypeCollectionRegistryItem);
			if(!tryGetItemSucceed)
			{
				return false;
			}
			return variableTypeCollectionRegistryItem.IsAllowed(variableTypeName);
		}

		/// <summary>
		/// Defines whether provided knowledge domain name is allowed in this set.
		/// </summary>
		/// <param name="knowledgeDomainName">Name to check.</param>
		/// <returns>
		/// A function returns <b>true</b> if knowledge domain name is allowed in this set, otherwise
		/// returns <b>false</b>.
		/// </returns>
		public bool KnowledgeDomainNameIsAllowed(string knowledgeDomainName)
		{
			if(knowledgeDomainName == null || KnowledgeDomains == null)
			{
				return false;
			}

			return KnowledgeDomains.ContainsName(knowledgeDomainName);
		}

		/// <summary>
		/// Defines whether provided variable name is allowed (registered) in this set.
		/// </summary>
		/// <param name="variableName">Name to check.</param>
		/// <returns>
		/// A function returns <b>true</b> if variable name is allowed in this set, otherwise
		/// returns <b>false</b>.
		/// </returns>
		public bool VariableNameIsAllowed(string variableName)
		{
			if(variableName == null || Variables == null)
			{
				return false;
			}

			return Variables.ContainsName(variableName);
		}

		/// <summary>
		/// Serializes this object and its container-children using a binary formatter.
		/// </summary>
		/// <param name="serializationStream">
		/// Binary representation of serialized object will be written
		/// to this stream.
		/// </param>
		public void Serialize(System.IO.Stream serializationStream)
		{
			var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			formatter.Serialize(serializationStream, this);
		}

		/// <summary>
		/// Renames this <see cref="RuleSet"/> knowledge.
		/// </summary>
		/// <param name="newName">New name for <see cref="RuleSet"/> knowledge.</param>
		/// <param name="knowledgeBase">The knowledge base which contains considered <see cref="RuleSet"/> knowledge.</param>
		public void Rename(string newName, KnowledgeBase knowledgeBase)
		{
			if(knowledgeBase == null)
			{
				throw new ArgumentNullException("knowledgeBase");
			}
			var ruleSetCollection = getParentCollectionAndCheckKnowledgeBase(knowledgeBase);

			AssertProperty(KnowledgeRules.NameIsValid(newName), NameProperty);
			if(Name == newName)
			{
				return;
			}

			bool containsRuleSet = ruleSetCollection.Where(ruleSet => ruleSet.Name == newName).Any();
			AssertProperty(
				!containsRuleSet,
				NameProperty,
				string.Format("База знаний уже содержит набор продукций, имеющий устанавливаемое имя \"{0}\".", newName)
			);

			knowledgeBase.RuleSets.ChangeName(this, newName);
			Name = newName;
		}

		/// <summary>
		/// Removes this <see cref="RuleSet"/> knowledge.
		/// </summary>
		/// <param name="knowledgeBase">The knowledge base which contains considered <see cref="RuleSet"/> knowledge.</param>
		public void Remove(KnowledgeBase knowledgeBase)
		{
			if(knowledgeBase == null)
			{
				throw new ArgumentNullException("knowledgeBase");
			}
			var ruleSetCollection = getParentCollectionAndCheckKnowledgeBase(knowledgeBase);

			ruleSetCollection.Remove(this);
		}

		private ICollection<RuleSet> getParentCollectionAndCheckKnowledgeBase(KnowledgeBase knowledgeBase)
		{
			ICollection<RuleSet> collection = knowledgeBase.RuleSets;
			if(!collection.Contains(this))
			{
				throw new RalsavelModelException(
					"InvalidRuleSetKnowledgeBase",
					string.Format("База знаний \"{0}\" не является родительской для набора продукций \"{1}\".", knowledgeBase.Name ?? string.Empty, Name ?? string.Empty)
				);
			}
			return collection;
		}

		/// <inheritdoc cref="GetNestedTriggers{T}"/>
		public IEnumerable<ITrigger> GetNestedTriggers()
		{
			return GetNestedTriggers<ITrigger>();
		}

		/// <summary>
		/// Returns sequence of triggers that are defined in collections of knowledge contained by this <see cref="RuleSet"/>.
		/// </summary>
		/// <typeparam name="T">Type constraint that defines the type of triggers to select.</typeparam>
		public IEnumerable<T> GetNestedTriggers<T>() where T : ITrigger
		{
			IEnumerable<T> ruleSetTriggers = Enumerable.Empty<T>();

			concatCollectionItems(ref ruleSetTriggers, Rules,
				rule => rule.GetNestedTriggers<T>()
			);
			concatCollectionItems(ref ruleSetTriggers, MetaRules,
				metaRule => metaRule.GetNestedTriggers<T>()
			);

			return ruleSetTriggers;
		}

		private static void concatCollectionItems<TTrigger, TKnowledge>(ref IEnumerable<TTrigger> ruleSetTriggers, IEnumerable<TKnowledge> knowledgeCollection, Func<TKnowledge, IEnumerable<TTrigger>> triggerSequenceSelector)
			where TTrigger : ITrigger
			where TKnowledge : KnowledgeInsideRuleSet
		{
			IEnumerable<TTrigger> itemTriggers;
			foreach(var knowledge in knowledgeCollection)
			{
				itemTriggers = triggerSequenceSelector(knowledge);
				if(itemTriggers.Any())
				{
					ruleSetTriggers = ruleSetTriggers.Any() ? ruleSetTriggers.Concat(itemTriggers) : itemTriggers;
				}
			}
		}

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
			base.verify(arguments);

			VerifyProperty(
				FullPrecisionFactor.IsValid(),
				"FullPrecisionFactor", VerificationItemType.Error, arguments, null
			);
			VerifyProperty(
				KnowledgeRules.CircularityThresholdIsValid(CircularityThreshold),
				"CircularityThreshold", VerificationItemType.Error, arguments, null
			);
			VerifyProperty(
				KnowledgeRules.MaxGroupLengthThresholdIsValid(CircularityGroupThreshold),
				"CircularityGroupThreshold", VerificationItemType.Error, arguments, null
			);
			VerifyProperty(
				KnowledgeRules.VersionsCountThresholdIsValid(VersionsCountThreshold),
				"VersionsCountThreshold", VerificationItemType.Error, arguments, null
			);
			VerifyProperty(
				KnowledgeRules.ConfidenceFactorThresholdIsValid(ConfidenceFactorThreshold),
				"ConfidenceFactorThreshold", VerificationItemType.Error, arguments, null
			);
			VerifyProperty(
				KnowledgeRules.MaxSetCountIsValid(MaxSetCount),
				"MaxSetCount", VerificationItemType.Error, arguments, null
			);
			VerifyProperty(
				VariableTypeRules.EpsilonIsValid(RealTypeEpsilon),
				"RealTypeEpsilon", VerificationItemType.Error, arguments, null
			);
			bool isValidMaxRollbackCount = KnowledgeRules.MaxRollbackCountIsValid(MaxRollbackCount);
			VerifyProperty(
				isValidMaxRollbackCount,
				"MaxRollbackCount", VerificationItemType.Error, arguments, null
			);
			if(isValidMaxRollbackCount)
			{
				VerifyProperty(
					MaxRollbackCount == 0 || !ForbidRollbacking,
					"MaxRollbackCount", VerificationItemType.Warning, arguments,
					string.Format("Максимальное количество откатов задано равным {0}, но установлен флаг, запрещающий откаты. Заданное значение будет игнорировано.", MaxRollbackCount)
				);
			}

			VerifyProperty(
				Rules.Count > 0,
				"Rules", VerificationItemType.Error, arguments,
				"Для выполнения процедуры логического вывода должна быть задана хотя бы одна продукция."
			);

			VerifyProperty(
				Goals.Count > 0,
				"Goals", VerificationItemType.Error, arguments,
				"Для выполнения процедуры логического вывода должна быть задана хотя бы одна целевая переменная."
			);
			VerifyVariableNames(Goals, "Goals", arguments);
			VerifyKnowledgeDomainNames(InitialKnowledgeDomains, "InitialKnowledgeDomains", arguments);

			VerifyRegistryKey<VariableTypeRegistryItem>(
				VariableTypeCollection,
				"VariableTypeCollection",
				ModelRegistry.VariableTypeRegistry,
				"Тип коллекции переменных \"{0}\" не найден в реестре объектов.",
				arguments
			);

			VerifyStatement(InitializingStatement, "Initializing", arguments, null);
			VerifyStatement(InitializedStatement, "Initialized", arguments, null);
			VerifyStatement(CompletingStatement, "Completing", arguments, null);
			VerifyStatement(CompletedStatement, "Completed", arguments, null);
			VerifyStatement(ErrorStatement, "Error", arguments, null);

			StrategySettings.Verify(arguments);

			VerifyCollection(Rules, arguments);
			VerifyCollection(MetaRules, arguments);
			VerifyCollection(KnowledgeDomains, arguments);
			VerifyCollection(Variables, arguments);
			VerifyCollection(CustomTriggers, arguments);
		}

		/// <inheritdoc/>
		public VerificationResults Verify()
		{
			return VerifyAsRoot();
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Deserializes <see cref="RuleSet"/> object by its serialized representation using specified stream.
		/// </summary>
		/// <param name="serializationStream">
		/// Stream, that holds serialized representation of <see cref="RuleSet"/> object.
		/// </param>
		/// <returns>
		/// <see cref="RuleSet"/> object with internal structure retrieved from specified stream.
		/// </returns>
		public static RuleSet Deserialize(System.IO.Stream serializationStream)
		{
			var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			formatter.Binder = new RalsavelSerializationBinder();
			return (RuleSet)formatter.Deserialize(serializationStream);
		}
		#endregion
	}
}
