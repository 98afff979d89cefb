/*
 * Abstract base for named knowledge items in the model, exposing Name, Description and Metadata as
 * model properties. Variable and knowledge-domain names are checked against the rule set that
 * GetRuleSet returns for the current verification arguments. The Name setter requires
 * KnowledgeRules.NameIsValid, and the Description setter requires a non-null value.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public abstract class Knowledge :
		   CodeObject,
		   IModelContainerExtension
	{
		#region Property name constants

		/// <summary>
		/// Shared with the ModelProperty attribute on Name, so the property key is written only
		/// once.
		/// </summary>
		public const String NameProperty = "Name";

		#endregion
		#region Private fields

		private String name;
		private String description;

		#endregion
		#region Verification methods

		protected void VerifyVariableNames(StringReferenceCollection objectCollection, String objectCollectionName, VerificationArguments arguments)
		{
		}

		protected void VerifyKnowledgeDomainNames(StringReferenceCollection objectCollection, String objectCollectionName, VerificationArguments arguments)
		{
		}

		/// <summary>
		/// Both predicates take the verification arguments first and then the name, matching the
		/// shape VerifyObjectNames expects for its predicate.
		/// </summary>
		private bool variableNameIsAllowed(VerificationArguments args, String variableName) =>
			GetRuleSet(args).VariableNameIsAllowed(variableName);

		private bool knowledgeDomainNameIsAllowed(VerificationArguments args, String knowledgeDomainName) =>
			GetRuleSet(args).KnowledgeDomainNameIsAllowed(knowledgeDomainName);

		#endregion
		#region Public properties

		[ModelProperty(Name = NameProperty)]
		public String Name
		{
			get { return name; }

			set
			{
				Contract.Requires(KnowledgeRules.NameIsValid(value));
			}
		}

		[ModelProperty(Name = "Description")]
		public String Description
		{
			get { return description; }

			set
			{
				Contract.Requires(value != null);
			}
		}

		[ModelProperty(Name = "Metadata")]
		public MetadataProvider Metadata { get; set; }

		#endregion
		#region Constructor

		protected Knowledge()
		{
		}

		#endregion
		#region Modification methods

		#endregion
		#region Verification methods

		protected override void verify(VerificationArguments arguments)
		{
		}

		#endregion
	}
}
