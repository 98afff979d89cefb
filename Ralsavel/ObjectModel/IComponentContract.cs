/*
 * An abstract component type with a private constructor, so no type outside its own body can
 * derive from it; its Children getter throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
	internal abstract class IComponentContract : IComponent<IComponentContract, IEnumerable<IComponentContract>>
	{
		private IComponentContract()
		{ }

		#region IComponent<IComponentContract> Members

		public IEnumerable<IComponentContract> Children
		{
			get { throw new NotSupportedException(); }
		}

		public abstract bool IsComposite { get; }

		#endregion IComponent<IComponentContract> Members
	}
}
