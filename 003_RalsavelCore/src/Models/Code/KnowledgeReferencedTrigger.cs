/*
 * Wraps one trigger that refers to a knowledge item; construction requires a non-null trigger, and
 * the getter promises a non-null result.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeReferencedTrigger
	{
		private readonly Trigger trigger;

		public Trigger Trigger
		{
			get
			{
				Contract.Ensures(Contract.Result<Trigger>() != null);

				return this.trigger;
			}
		}

		internal KnowledgeReferencedTrigger(Trigger trigger)
		{
			Contract.Requires(trigger != null);

			this.trigger = trigger;
		}

		internal void Remove(string name)
		{
			Contract.Requires(name != null);
		}

		internal void Rename(string oldName, string newName)
		{
			Contract.Requires(oldName != null);
			Contract.Requires(newName != null);
		}
	}
}
