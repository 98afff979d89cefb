/*
 * Pairs a sender object with a value describing the events it handles, so the pair can serve as a
 * key in lists or hash sets. Two items are equal only when they hold the very same sender instance
 * and equal HandlingEvents values. Both properties are set only in the constructor.
 */
using System;

namespace Ralsavel.ObjectModel
{
	public sealed class ObjectHandlerItem<TSender, THandlingEvents>
		: IEquatable<ObjectHandlerItem<TSender, THandlingEvents>>
		where TSender : class
	{
		public TSender Sender { get; private set; }

		public THandlingEvents HandlingEvents { get; private set; }

		public ObjectHandlerItem(TSender sender, THandlingEvents handlingEvents)
		{
			Sender = sender;
			HandlingEvents = handlingEvents;
		}

		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(obj, null))
			{
				return false;
			}

			ObjectHandlerItem<TSender, THandlingEvents> item =
				obj as ObjectHandlerItem<TSender, THandlingEvents>;

			if (item == null)
			{
				return false;
			}

			return Equals(item);
		}

		public override int GetHashCode()
		{
			return Sender.GetHashCode() ^ HandlingEvents.GetHashCode();
		}

		public bool Equals(ObjectHandlerItem<TSender, THandlingEvents> other)
		{
			if (other == null)
			{
				return false;
			}

			if (object.ReferenceEquals(other.Sender, Sender))
			{
				return other.HandlingEvents.Equals(HandlingEvents);
			}

			return false;
		}
	}
}
