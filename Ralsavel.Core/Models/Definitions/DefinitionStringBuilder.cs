/*
 * Wraps a StringBuilder to assemble definition strings piece by piece. It uses the global prefix,
 * dot separator and method invoke postfix defined on DefinitionBuilder. ToString returns the text
 * built so far, and appends can continue afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Text;
using Ralsavel.Core.Models;
using Ralsavel.Core.Models.Code;

namespace Ralsavel.Core.Models.Definitions
{
	public sealed class DefinitionStringBuilder
	{
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			// builder is readonly and assigned in the constructor, so the invariant holds for the
			// object's whole lifetime.
			Contract.Invariant(this.builder != null);
		}

		private readonly StringBuilder builder;

		public DefinitionStringBuilder()
		{
			this.builder = new StringBuilder();
		}

		public void AppendGlobalPrefix()
		{
			this.builder.Append(DefinitionBuilder.GlobalNamespacePrefix);
		}

		/// <summary>
		/// The separator goes only between names. For namespaces A and B this appends A, separator,
		/// B, whereas AppendNamespacesAndDot also adds a trailing separator ready for a following
		/// name. An empty sequence appends nothing in either method.
		/// </summary>
		public void AppendNamespaces(IEnumerable<String> namespaces)
		{
			Contract.Requires<ArgumentNullException>(namespaces != null);

			this.builder.Append(String.Join(DefinitionBuilder.DotSeparator, namespaces));
		}

		public void AppendNamespacesAndDot(IEnumerable<String> namespaces)
		{
			Contract.Requires<ArgumentNullException>(namespaces != null);

			foreach (String namespaceName in namespaces)
			{
				// Going through AppendString applies its non-null requirement to each name,
				// whereas AppendNamespaces lets String.Join write a null name as an empty string.
				this.AppendString(namespaceName);
				this.AppendDot();
			}
		}

		public void AppendDot()
		{
			this.builder.Append(DefinitionBuilder.DotSeparator);
		}

		public void AppendString(String str)
		{
			Contract.Requires<ArgumentNullException>(str != null);

			this.builder.Append(str);
		}

		public void AppendMethodInvoke()
		{
			this.builder.Append(DefinitionBuilder.MethodInvokePostfix);
		}

		public override String ToString()
		{
			return this.builder.ToString();
		}
	}
}
