namespace Ralsavel.Core.SourceCode.Generators
{
    using System;
    using System.Linq;

    /// <summary>
    /// Иллюстрирует элемент перечисления.
    /// </summary>
    [CodeTarget(Target = CodeItemTarget.Enum)]
    public sealed class CodeEnumItem : CodeObject
    {
        /// <summary>
        /// Gets the enumeration item default value.
        /// </summary>
        public string DefaultValue { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this item has <see cref="DefaultValue"/>.
        /// </summary>
        public bool HasValue
        {
            get
            {
                // Only null means no value. Any non-null string, whatever its content, is emitted
                // as a value.
                return this.DefaultValue != null;
            }
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="string"/> to <see cref="CodeEnumItem"/>.
        /// </summary>
        /// <param name="item">The enumeration item.</param>
        /// <returns>Newly created <see cref="CodeEnumItem"/> object.</returns>
        public static implicit operator CodeEnumItem(string item)
        {
            // A plain string can name an enum item with no value and no attributes.
            return new CodeEnumItem(item);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeEnumItem"/> class.
        /// </summary>
        /// <param name="name">The name of the enumeration item.</param>
        /// <param name="defaultValue">The default value of the enumeration item.</param>
        /// <param name="usingAttributes">The attributes applied to the enumeration item.</param>
        public CodeEnumItem(string name, string defaultValue = null, params string[] usingAttributes)
            : base(name, CodeNameType.Default, usingAttributes)
        {
            this.DefaultValue = defaultValue;
        }

        /// <summary>
        /// Производит генерацию кода для данной сущности на основе переданного объекта
        /// <see cref="T:System.Text.StringBuilder" />.
        /// </summary>
        /// <param name="builder">Средство построения строк, с помощью которого производится генерация кода.</param>
        protected override void generateCode(System.Text.StringBuilder builder)
        {
            // Attributes are written before the name so they precede the member in the generated
            // code.
            this.GenerateUsingAttributes(builder);
            CodeItem.GenerateNameCode(builder, this.Name);

            if (this.HasValue)
            {
                // The value is appended verbatim, neither quoted nor checked. A value of "1" puts
                // " = 1" after the name.
                builder.Append(" = ");
                builder.Append(this.DefaultValue);
            }
        }
    }
}
