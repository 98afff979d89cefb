using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
    /// <summary>
    /// Представляет поле.
    /// </summary>
    public sealed class CodeField : CodeAccessTypeObject
    {
        /// <summary>
        /// Получает строковое значение поля.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Получает значение, определяющее, отличается ли от <c>null</c> свойство <see cref="Ralsavel.Core.SourceCode.Generators.CodeField.Value"/> этого экземпляра.
        /// </summary>
        public bool HasValue { get { return Value != null; } }

        /// <summary>
        /// Получает атрибут поля.
        /// </summary>
        public CodeFieldAttribute FieldAttribute { get; private set; }

        /// <summary>
        /// Инициализирует новый экземпляр класа <see cref="CodeField"/>.
        /// </summary>
        public CodeField(string name, CodeObjectType objectType, CodeAccessModifier accessModifier = CodeAccessModifier.Default, CodeFieldAttribute fieldAttribute = CodeFieldAttribute.Normal, string value = null, params string[] usingAttributes)
            : base(name, CodeNameType.Default, objectType, accessModifier, usingAttributes)
        {
            // Value is kept verbatim and emitted as source text, so it must already be a valid
            // initializer expression.
            FieldAttribute = fieldAttribute;
            Value = value;
        }

        protected override void generateCode(StringBuilder builder)
        {
            // Emit order is attributes, field modifier, access modifier, type, name, then
            // initializer.
            GenerateUsingAttributes(builder);
            CodeItem.GenerateAttributeCode(builder, FieldAttribute);
            CodeItem.GenerateAccessCode(builder, AccessModifier);

            ObjectType.GenerateCode(builder);

            CodeItem.GenerateNameCode(builder, Name, null);

            // A null Value means no initializer; an empty string still emits " = " and so produces
            // broken code.
            if (HasValue) {
                builder.Append(" = ");
                builder.Append(Value);
            }

            // AppendLine ends each field on its own line.
            builder.AppendLine(";");
        }
    }
}
