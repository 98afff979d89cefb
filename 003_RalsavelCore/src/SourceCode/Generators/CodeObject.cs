using System.Collections.Generic;
using Ralsavel.ObjectModel;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Contains 'UsingAttributes' collection of CodeItems.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Class)]
	public abstract class CodeObject : CodeObjectBase
	{
		protected void GenerateUsingAttributes(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			// Each attribute is bracketed and followed by a space. For example, "Serializable"
			// becomes "[Serializable] ".
			foreach (string attribute in this.UsingAttributes)
				builder.Append('[').Append(attribute).Append("] ");
		}

		/// <summary>
		/// Gets or sets using attributes of the object.
		/// </summary>
		public List<string> UsingAttributes { get; private set; }
	}
}
