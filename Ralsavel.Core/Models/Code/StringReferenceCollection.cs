using System;
using System.Collections.Generic;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Указывает на коллекцию ссылок на другие знания.
	/// </summary>
	[Serializable]
	public sealed class StringReferenceCollection : CodeObjectCollection<string>
	{

		/// <summary>
		/// Holds names of referenced knowledge items as plain strings, with no check that those
		/// items exist.
		/// </summary>
		public StringReferenceCollection(IEnumerable<string> items = null) : base(items) { }

	}			

}
