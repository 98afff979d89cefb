namespace Ralsavel.Core.SourceCode.Generators
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Represents a property code item.
    /// </summary>
    /// <seealso cref="CodeAccessTypeObject" />
    public sealed class CodeProperty : CodeAccessTypeObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeProperty"/> class.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="objectType">The type of the property.</param>
        /// <param name="accessModifier">The access modifier for the property.</param>
        /// <param name="propertyAttribute">The property attribute for the property.</param>
        /// <param name="methodAttribute">The method attribute for the property.</param>
        /// <param name="getBlock">The block of the get-accessor.</param>
        /// <param name="setBlock">The block of the set-accessor.</param>
        /// <param name="usingAttributes">The attributes applied to the property.</param>
        /// <exception cref="ArgumentException">
        /// <paramref name="propertyAttribute" /> equals <see cref="CodePropertyAttribute.AutoProperty" />, 
        /// but <paramref name="methodAttribute" /> equals <see cref="CodeMethodAttribute.Abstract" /> 
        /// or one of <paramref name="getBlock" /> and <paramref name="setBlock" /> contains a code block.
        /// <para>-or-</para>
        /// <paramref name="methodAttribute" /> equals <see cref="CodeMethodAttribute.Abstract" />, 
        /// but both of <paramref name="getBlock" /> and <paramref name="setBlock" /> contain code blocks.
        /// <para>-or-</para>
        /// The property is not abstract and neither <paramref name="getBlock" /> nor <paramref name="setBlock" /> contains a code block.
        /// </exception>
        public CodeProperty(string name, CodeObjectType objectType, CodeAccessModifier accessModifier = CodeAccessModifier.Default, CodePropertyAttribute propertyAttribute = CodePropertyAttribute.Normal, CodeMethodAttribute methodAttribute = CodeMethodAttribute.Normal, CodePropertyBlock getBlock = null, CodePropertyBlock setBlock = null, params string[] usingAttributes)
            : base(name, CodeNameType.Default, objectType, accessModifier, usingAttributes)
        {
            Contract.Ensures(Name == name);

            CodeItem.CheckPropertyType(objectType);
            
            this.PropertyAttribute = propertyAttribute;
            this.MethodAttribute = methodAttribute;
            this.GetBlock = getBlock ?? new CodePropertyBlock(null, CodeAccessModifier.Default);
            this.SetBlock = setBlock ?? new CodePropertyBlock(null, CodeAccessModifier.Default);

            if (propertyAttribute == CodePropertyAttribute.AutoProperty)
            {
                if (methodAttribute == CodeMethodAttribute.Abstract)
                {
                    throw new ArgumentException("Автоформируемое свойство не может быть задано как абстрактное.", "methodAttribute");
                }

                if (this.GetBlock.CodeBlock != null)
                {
                    throw new ArgumentException("Блок свойства CodeProperty.GetBlock должен быть пустым для автоформируемого свойства.", "getBlock");
                }

                if (this.SetBlock.CodeBlock != null)
                {
                    throw new ArgumentException("Блок свойства CodeProperty.SetBlock должен быть пустым для автоформируемого свойства.", "setBlock");
                }
            }
            else if (this.MethodAttribute == CodeMethodAttribute.Abstract)
            {
                if (this.GetBlock.CodeBlock != null && this.SetBlock.CodeBlock != null)
                {
                    throw new ArgumentException("Хотя бы один из блоков CodeProperty.GetBlock и CodeProperty.SetBlock должен быть пустым для абстрактного свойства.");
                }
            }
            else
            {
                if (this.GetBlock.CodeBlock == null && this.SetBlock.CodeBlock == null)
                {
                    throw new ArgumentException("Хотя бы один из блоков CodeProperty.GetBlock и CodeProperty.SetBlock не должен быть пустым для неабстрактного свойства.");
                }
            }
        }

        /// <summary>
        /// Производит генерацию кода для данной сущности на основе переданного объекта
        /// <see cref="T:System.Text.StringBuilder" />.
        /// </summary>
        /// <param name="builder">Средство построения строк, с помощью которого производится генерация кода.</param>
        protected override void generateCode(System.Text.StringBuilder builder)
        {
            this.GenerateUsingAttributes(builder);
            CodeItem.GenerateAttributeCode(builder, this.MethodAttribute);
            CodeItem.GenerateAccessCode(builder, this.AccessModifier);
            this.ObjectType.GenerateCode(builder);
            CodeItem.GenerateNameCode(builder, this.Name);
            builder.AppendLine();
            builder.AppendLine("{");

            bool propertyIsAutomatic = this.PropertyAttribute == CodePropertyAttribute.AutoProperty || 
                                       this.MethodAttribute == CodeMethodAttribute.Abstract;

            if (this.GetBlock.CodeBlock != null || propertyIsAutomatic)
            {
                CodePropertyBlock.GeneratePropertyBlockCode(builder, this.GetBlock, true);
            }

            if (this.SetBlock.CodeBlock != null || propertyIsAutomatic)
            {
                CodePropertyBlock.GeneratePropertyBlockCode(builder, this.SetBlock, false);
            }

            builder.AppendLine("}");
        }

        /// <summary>
        /// Производит получение блоков кода, содержащихся в текущей структуре.
        /// </summary>
        /// <param name="blocks">Коллекция блоков кода, в которую следует добавить 
        /// получаемые блоки.</param>
        protected override void getCodeBlocks(List<CodeBlock> blocks)
        {
            this.GetBlock.GetCodeBlocks(blocks);
            this.SetBlock.GetCodeBlocks(blocks);

            base.getCodeBlocks(blocks);
        }

        /// <summary>
        /// Gets the block of the get-accessor.
        /// </summary>
        /// <value>The block of the get-accessor.</value>
        public CodePropertyBlock GetBlock { get; private set; }

        /// <summary>
        /// Gets the block of the set-accessor.
        /// </summary>
        /// <value>The block of the set-accessor.</value>
        public CodePropertyBlock SetBlock { get; private set; }

        /// <summary>
        /// Gets the property attribute.
        /// </summary>
        /// <value>The property attribute.</value>
        public CodePropertyAttribute PropertyAttribute { get; private set; }

        /// <summary>
        /// Gets the method attribute.
        /// </summary>
        /// <value>The method attribute.</value>
        public CodeMethodAttribute MethodAttribute { get; private set; }

#if CONTRACTS_FULL
        /// <summary>
        /// Package the object invariants.
        /// </summary>
        [ContractInvariantMethod]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "reviewed. suppression is ok here.")]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.GetBlock != null);
            Contract.Invariant(this.SetBlock != null);
            Contract.Invariant(this.PropertyAttribute != CodePropertyAttribute.AutoProperty || this.GetBlock.CodeBlock == null);
            Contract.Invariant(this.PropertyAttribute != CodePropertyAttribute.AutoProperty || this.SetBlock.CodeBlock == null);
            Contract.Invariant(this.MethodAttribute != CodeMethodAttribute.Abstract || (this.GetBlock.CodeBlock == null || this.SetBlock.CodeBlock == null));
            Contract.Invariant(this.GetBlock.CodeBlock != null || this.SetBlock.CodeBlock != null || this.MethodAttribute == CodeMethodAttribute.Abstract || this.PropertyAttribute == CodePropertyAttribute.AutoProperty);
        }
#endif // CONTRACTS_FULL
    }
}
