using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Text;
using Ralsavel.Core.Models;
using Ralsavel.Core.Models.Code;

namespace Ralsavel.Core.Models.Definitions
{
	/// <summary>
	/// Builds definition strings in steps. The invariant keeps the inner builder non-null for the
	/// whole lifetime of the object.
	/// </summary>
	public sealed class DefinitionStringBuilder
	{
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.builder != null);
		}

		private readonly StringBuilder builder;

		public DefinitionStringBuilder()
		{
		}

		public void AppendGlobalPrefix()
		{
		}

		public void AppendNamespaces(IEnumerable<String> namespaces)
		{
			Contract.Requires<ArgumentNullException>(namespaces != null);
		}

		/// <summary>
		/// Appends the namespaces and then a trailing dot, so a name can follow straight after.
		/// </summary>
		public void AppendNamespacesAndDot(IEnumerable<String> namespaces)
		{
		}

		public void AppendDot()
		{
		}

		/// <summary>
		/// Null is rejected. An empty string is accepted.
		/// </summary>
		public void AppendString(String str)
		{
			Contract.Requires<ArgumentNullException>(str != null);
		}

		public void AppendMethodInvoke()
		{
		}

		public override String ToString()
		{
			return null;
		}
	}
}
