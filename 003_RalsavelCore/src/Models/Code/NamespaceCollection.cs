using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.Core.Models.Definitions;
using Ralsavel.Core.Models.Standards;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Represents a list of namespaces which can be used for adding namespace usage list of the
	/// code created by the <see cref="CodeUnit"/>.
	/// </summary>
	[Serializable]
	public sealed class NamespaceCollection : CodeObjectCollection<NamespaceDefinition>
	{
		/// <summary>
		/// Adds the specified namespace string.
		/// </summary>
		/// <param name="namespaceString">The namespace string.</param>
		public void Add(string namespaceString)
		{
			// Each string is turned into a NamespaceDefinition by NamespaceDefinition.Parse before
			// it is stored, so the collection never holds raw strings.
			Contract.Requires(namespaceString != null);
			base.Add(parse(namespaceString));
		}

		/// <summary>
		/// Adds the range of namespaces.
		/// </summary>
		/// <param name="namespaceStrings">The namespaces.</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		public void AddRange(IEnumerable<string> namespaceStrings)
		{
			Contract.Requires<ArgumentNullException>(namespaceStrings != null);
			// Items are parsed and added one at a time, so if one string fails to parse, the ones
			// before it stay in the collection.
			foreach(var st in namespaceStrings) base.Add(parse(st));
		}

		/// <summary>
		/// Adds the range of namespaces.
		/// </summary>
		/// <param name="namespaceStrings">The namespaces.</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		public void AddRange(params string[] namespaceStrings)
		{
			Contract.Requires<ArgumentNullException>(namespaceStrings != null);
			foreach(var st in namespaceStrings) base.Add(parse(st));
		}

		/// <summary>
		/// This single wrapper is the one parse path shared by Add and both AddRange overloads.
		/// </summary>
		private static NamespaceDefinition parse(string ns)
		{
			return NamespaceDefinition.Parse(ns);
		}
	}
}
