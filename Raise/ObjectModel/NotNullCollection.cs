using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;

namespace Raise.ObjectModel
{
	/// <summary>
	///   Defines a collection that doesn't allow null items.
	/// </summary>
	/// <typeparam name="T">The type of elements in the collection.</typeparam>
	[Serializable]
	public abstract class NotNullCollection<T> : Collection<T>
	{
		/// <summary>
		///   Initializes a new instance of the <see cref="NotNullCollection{T}"/> class.
		/// </summary>
		protected NotNullCollection()
			: base()
		{
		  // Nothing to do.
		}

		/// <summary>
		///   Initializes a new instance of the <see cref="NotNullCollection{T}"/> class 
		///   that is a wrapper for the specified list.
		/// </summary>
		/// <param name="list">The list that is wrapped by the new collection.</param>
		/// <exception cref="System.ArgumentNullException">list is null.</exception>
		protected NotNullCollection(IList<T> list)
			: base(list)
		{
		  // Nothing to do.
		}

		/// <summary>
		///   Inserts an element into the <see cref="Collection{T}"/> at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The object to insert.</param>
		/// <exception cref="System.ArgumentException">item is null.</exception>
		/// <exception cref="System.NotSupportedException">The collection is read-only.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///   index is less than zero. -or- index is greater than System.Collections.Generic.List&lt;T&gt;.Count.
		/// </exception>
		protected override void InsertItem(int index, T item)
		{
			// Both insertion and replacement are guarded, so Add, Insert and the indexer setter
			// all reject null. Items already present in a list wrapped through the list
			// constructor are not checked.
			if (item is null)
				throw new ArgumentException("Cannot insert null item.", nameof(item));

			// Index range and read-only checks are left to the base collection.
			base.InsertItem(index, item);
		}
		/// <summary>
		///   Replaces the element at the specified index. 
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="item">The new value for the element at the specified index.</param>
		/// <exception cref="System.ArgumentException">item is null.</exception>
		/// <exception cref="System.NotSupportedException">The collection is read-only.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///   index is less than zero. -or- index is greater than System.Collections.Generic.List&lt;T&gt;.Count.
		/// </exception>
		protected override void SetItem(int index, T item)
		{
			// Replacement gets the same null check as insertion, so an existing element can never
			// be swapped for null.
			if (item is null)
				throw new ArgumentException("Cannot set null item.", nameof(item));

			base.SetItem(index, item);
		}
	}
}
