using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a base class class and interace declaration.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Class | CodeItemTarget.Namespace)]
	public abstract class CodeClassBase : CodeAccessObject
	{
		public static void SetupInterfaces(IList<string> interfaces)
		{
            interfaces.CheckExpectedParameter("interfaces").ForEach((interfaceString) => interfaceString.CheckTemplateString("interfaces").ToIndex());
		}
		public static void GenerateInterfacesCode(StringBuilder builder, IEnumerable<string> interfaces, bool isFirst = true)
		{
			builder.CheckExpectedParameter("builder");

            // Nothing is written when the first entry is null, even if later entries are set. A
            // null sequence throws from FirstOrDefault.
            if (interfaces.FirstOrDefault() != null)
            {
                foreach (string interfaceString in interfaces)
                {
                    // The first entry gets " : " and later ones get ", ". For example, "IA" and
                    // "IB" give " : IA, IB". Pass isFirst false when a base list has already been
                    // started.
                    builder.Append((isFirst) ? " : " : ", ").Append(interfaceString.CheckTemplateString());
                    isFirst = false;
                }
                return;
            }
		}

		/// <summary>
		/// Gets or sets the list of interfaces attached to class.
		/// </summary>
		public List<string> Interfaces { get; private set; }
		/// <summary>
		/// Gets or sets whether to generate a 'partial' prefix of class declaration.
		/// </summary>
		public bool IsPartial { get; private set; }
		/// <summary>
		/// Gets or sets WhereDeclarations of this instance.
		/// </summary>
		public List<string> WhereDeclarations { get; private set; }
	}
}
