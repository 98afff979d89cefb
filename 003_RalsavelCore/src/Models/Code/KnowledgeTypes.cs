using System.Collections;
using System.Collections.Generic;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Represents a collection of knowledge items.
	/// </summary>
	public interface IKnowledgeCollection<out T> : IEnumerable<T>, IEnumerable where T : Knowledge
	{
		/// <summary>
		/// Removes the specified knowledge from the collection.
		/// </summary>
		bool Remove(Knowledge item);
	}

	/// <summary>
	/// Represents a trigger.
	/// </summary>
	public interface ITrigger : IVerifiable
	{
		/// <summary>
		/// Gets or sets expected result of the trigger.
		/// </summary>
		bool ExpectedResult { get; set; }
	}

	/// <summary>
	/// Specifies how a knowledge is removed.
	/// </summary>
	public enum KnowledgeRemoveMethod
	{
		/// <summary>
		/// KnowledgeAndReferences is 0, the default value.
		/// </summary>
		KnowledgeAndReferences = 0,
		KnowledgeOnly = 1,
		ReferencesOnly = 2,
	}

	/// <summary>
	/// Specifies type of a trigger collection.
	/// </summary>
	public enum TriggerCollectionType
	{
		/// <summary>
		/// Conjunctor is 0, the default value.
		/// </summary>
		Conjunctor = 0,
		Disjunctor = 1,
	}

	/// <summary>
	/// Specifies type of a trigger.
	/// </summary>
	public enum TriggerType
	{
		/// <summary>
		/// Default is 0, the default value.
		/// </summary>
		Default = 0,
		KnowledgeDomain = 1,
		VariableKnown = 2,
		CustomTrigger = 3,
	}
}
