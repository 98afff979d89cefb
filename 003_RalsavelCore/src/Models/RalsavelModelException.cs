/*
 * Extends RalsavelCoreException with string codes for model failures. They cover unknown model
 * classes, invalid environment and rule set knowledge bases, collection item creation, model and
 * reflected property errors, knowledge references results, and namespace definition building. Each
 * constant's value is its own name, so a code that appears in a message maps straight back to its
 * constant.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Serializable like its base type, so instances can be written and read with the base
	/// exception's serialized state.
	/// </summary>
	[Serializable]
	public class RalsavelModelException : RalsavelCoreException
	{
		#region Class exception constants

		public const String UnknownModelClassType = "UnknownModelClassType";
		public const String UnknownModelClassName = "UnknownModelClassName";
		public const String InvalidEnvironmentKnowledgeBase = "InvalidEnvironmentKnowledgeBase";
		public const String InvalidRuleSetKnowledgeBase = "InvalidRuleSetKnowledgeBase";
		public const String CannotCreateCollectionItem = "CannotCreateCollectionItem";
		public const String InvalidModelProperty = "InvalidModelProperty";
		public const String InvalidModelPropertyAccessors = "InvalidModelPropertyAccessors";
		public const String InvalidReflectedPropertyName = "InvalidReflectedPropertyName";
		public const String InvalidReflectedPropertyValue = "InvalidReflectedPropertyValue";
		public const String InvalidPropertyValue = "InvalidPropertyValue";
		/// <summary>
		/// Four codes share the KnowledgeReferencesFound stem, which groups the failures about a
		/// references result.
		/// </summary>
		public const String InvalidKnowledgeReferencesFound = "InvalidKnowledgeReferencesFound";
		public const String InvalidKnowledgeReferencesFoundRuleSet = "InvalidKnowledgeReferencesFoundRuleSet";
		public const String InvalidKnowledgeReferencesFoundState = "InvalidKnowledgeReferencesFoundState";
		public const String ObsoleteKnowledgeReferencesFound = "ObsoleteKnowledgeReferencesFound";
		public const String CannotBuildNamespaceDefinition = "CannotBuildNamespaceDefinition";

		#endregion
		#region Util methods

		/// <summary>
		/// Declared with new, so it hides the core lookup instead of overriding it. Which version
		/// runs depends on the type named at the call site: RalsavelCoreException.GetMessage never
		/// reaches these model codes.
		/// </summary>
		public static new String GetMessage(String exceptionType)
		{
			return null;
		}

		#endregion
		#region Common messages

		#endregion
	}
}
