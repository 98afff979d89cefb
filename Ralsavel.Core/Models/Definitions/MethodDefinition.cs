/*
 * Immutable method description made of a type name, a method name and namespaces. Create builds
 * one through DefinitionBuilder, and Parse splits a dotted string into those parts before
 * delegating to Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Core.Models.Definitions
{
	[Serializable]
	public sealed class MethodDefinition : DefinitionBase
	{
		private readonly string typeName;
		private readonly string methodName;

		public string TypeName
		{
			get { return typeName; }
		}

		public string MethodName
		{
			get { return methodName; }
		}

		internal MethodDefinition(string typeName, string methodName, System.Collections.ObjectModel.ReadOnlyCollection<string> namespaces, string definitionString)
			: base(namespaces, definitionString)
		{
			this.typeName = typeName;
			this.methodName = methodName;
		}

		public static MethodDefinition Create(string typeName, string methodName, IEnumerable<string> namespaces = null)
		{
			var builder = new DefinitionBuilder() { TypeName = typeName, MethodName = methodName };
			AddNamespaces(builder, namespaces);
			return builder.BuildMethodDefinition();
		}

		/// <summary>
		/// For split parts A, B, T, M, the method is M, the type is T and the namespaces are A, B.
		/// With one part, the type name is empty and Take with a negative count yields no
		/// namespaces.
		/// </summary>
		public static MethodDefinition Parse(string methodString)
		{
			if (methodString == null) { throw new ArgumentNullException("methodString"); }

			var pureStr = DefinitionBuilder.RemoveGlobalNamespacePrefix(
												DefinitionBuilder.RemoveMethodInvokePostfix(methodString));
			var strs = DefinitionBuilder.SplitDefinitions(pureStr);
			// With no parts at all, both names become empty strings rather than throwing.
			var methodName = strs.Length > 0 ? strs.Last() : string.Empty;
			var typeName = strs.Length > 1 ? strs[strs.Length - 2] : string.Empty;
			var namespaces = strs.Take(strs.Length - 2);
			return Create(typeName, methodName, namespaces);
		}
	}
}
