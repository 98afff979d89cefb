/*
 * Writes an interface event member: attributes, the event keyword, the type, the name and a
 * closing semicolon, with no access modifier.
 */
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents an interface event declaration.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceEvent : CodeTypeObject
	{
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.UsingAttributes.CheckExpectedParameter(PropertyOf<CodeInterfaceEvent>.GetMemberName(x => x.UsingAttributes));

			GenerateUsingAttributes(builder);
			// The space after the keyword separates it from the type, and the name is written with
			// its own leading space.
			builder.Append("event ");
			this.ObjectType.CheckExpectedParameter(PropertyOf<CodeInterfaceEvent>.GetMemberName(x => x.ObjectType)).GenerateCode(builder);
            builder.CheckExpectedParameter(PropertyOf<CodeInterfaceEvent>.GetMemberName(x => x.Name)).Append(' ').Append(this.Name).Append(';');
		}
	}
}
