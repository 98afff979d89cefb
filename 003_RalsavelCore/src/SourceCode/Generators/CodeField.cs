using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
    /// <summary>
    /// Represents a field in a class declaration.
    /// </summary>
    public sealed class CodeField : CodeAccessTypeObject
    {
        /// <summary>
        /// Gets or sets value of the field.
        /// </summary>
        public string Value { get; private set; }
        /// <summary>
        /// Gets whether this instance has default value.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return this.Value != null;
            }
        }
        /// <summary>
        /// Gets or sets attribute of the field.
        /// </summary>
        public CodeFieldAttribute FieldAttribute { get; private set; }

        /// <summary>
        /// Generates code of a field in a class declaration.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        protected override void generateCode(StringBuilder builder)
        {
            builder.CheckExpectedParameter("builder");
            this.UsingAttributes.CheckExpectedParameter(PropertyOf<CodeField>.GetMemberName(x => x.UsingAttributes));

            GenerateUsingAttributes(builder);
            GenerateAccessCode(builder, this.AccessModifier);
            GenerateAttributeCode(builder, this.FieldAttribute);
            // A space is written before the type, so a field with Default access and no attribute
            // starts with that space.
            this.ObjectType.GenerateCode(builder.Append(' '));
            // The initializer is added only when Value is not null. No ";" is written here.
            builder.CheckExpectedParameter(PropertyOf<CodeField>.GetMemberName(x => x.Name)).Append(' ').Append(this.Name).Append(this.HasValue ? " = " + this.Value : string.Empty);
        }
    }
}
