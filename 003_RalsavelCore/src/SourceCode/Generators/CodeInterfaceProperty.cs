/*
 * Writes an interface property: attributes, the type, the name and an accessor list chosen by
 * AccessMethod, with no access modifier and no body.
 */
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents an interface property declaration.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceProperty : CodeTypeObject
	{
		/// <summary>
		/// Gets or sets access method of the interface property.
		/// </summary>
		public CodeInterfaceAccessMethod AccessMethod { get; private set; }

		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.UsingAttributes.CheckExpectedParameter(PropertyOf<CodeInterfaceProperty>.GetMemberName(x => x.UsingAttributes));

			GenerateUsingAttributes(builder);
			this.ObjectType.CheckExpectedParameter(PropertyOf<CodeInterfaceProperty>.GetMemberName(x => x.ObjectType)).GenerateCode(builder);
            builder.CheckExpectedParameter(PropertyOf<CodeInterfaceProperty>.GetMemberName(x => x.Name)).Append(' ').Append(this.Name).Append(' ');
			// For AccessMethod GetOnly, this appends "{ get; }" right after "Name ", giving for
			// example "int Count { get; }". No semicolon or newline follows it.
			GenerateAccessCode(builder, this.AccessMethod);
		}
	}
}
