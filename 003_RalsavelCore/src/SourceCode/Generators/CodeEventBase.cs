using System;
using System.Collections.Generic;
using System.Text;
using ArgumentsListCodeTypesAndAccess = System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Collections.Generic.IEnumerable<System.Type>, System.Reflection.BindingFlags>>;

namespace Ralsavel.Core.SourceCode.Generators
{
    /// <summary>
    /// Represents a base class of scpecialized or abstract event.
    /// 
    /// Related resources:
    /// - <see href="http://msdn.microsoft.com/ru-ru/library/9aqw9sfw.aspx"/>
    /// </summary>
    public abstract class CodeEventBase : CodeAccessTypeObject
    {
        /// <summary>
        /// Generates specialized event code to the specified string builder.
        /// </summary>
        /// <param name="builder"></param>
        protected void GenerateEventCode(StringBuilder builder)
        {
            builder.CheckExpectedParameter("builder");
            this.UsingAttributes.CheckExpectedParameter(PropertyOf<CodeEventBase>.GetMemberName(x => x.UsingAttributes));

            GenerateUsingAttributes(builder);
            // An override event writes the access, the "override" modifier, the "event" keyword,
            // the type and the name.
            if (this.EventAttribute != CodeMethodAttribute.Override)
            {
                // A new event with Default access is written as "private".
                GenerateAccessCode(builder, this.AccessModifier == CodeAccessModifier.Default ? CodeAccessModifier.Private : this.AccessModifier);
                GenerateAttributeCode(builder, this.EventAttribute);
                builder.Append("event ");
                this.ObjectType.GenerateCode(builder);
            }
            else
            {
                GenerateAccessCode(builder, this.AccessModifier == CodeAccessModifier.Default ? CodeAccessModifier.Default : this.AccessModifier);
                GenerateAttributeCode(builder, this.EventAttribute);
                builder.Append("event ");
                this.ObjectType.GenerateCode(builder);
            }
            // The name is surrounded by single spaces.
            builder.CheckExpectedParameter(PropertyOf<CodeEventBase>.GetMemberName(x => x.Name)).Append(' ').Append(this.Name).Append(' ');
        }

        /// <summary>
        /// Gets or sets the attribute of the method.
        /// </summary>
        public CodeMethodAttribute EventAttribute { get; private set; }
    }
}
