/*
 * Describes events for generated C# source. CodeEventBase checks the event type and writes the
 * shared declaration head, and CodeSpecializedEvent adds explicit add and remove accessor bodies
 * and reports those bodies as its code blocks. Output goes into a caller's StringBuilder through
 * the CodeItem.GenerateCode wrapper, which calls the overridden generateCode.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	public abstract class CodeEventBase : CodeAccessTypeObject
	{
		/// <summary>
		/// Writes, in this order, the using attributes on their own lines, the method attribute
		/// keyword, the access keyword, "event", the type and the name; the CodeItem helpers each
		/// add a leading space so the words stay apart.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Код завершен.")]
		protected void GenerateEventCode(StringBuilder builder)
		{
			GenerateUsingAttributes(builder);
			GenerateAttributeCode(builder, EventAttribute);
			GenerateAccessCode(builder, AccessModifier);
			builder.Append(" event");
			ObjectType.GenerateCode(builder);
			GenerateNameCode(builder, Name, null);
		}

		public CodeMethodAttribute EventAttribute
		{
			get;
			private set;
		}

		protected CodeEventBase(string name, CodeObjectType objectType, CodeAccessModifier accessModifier, CodeMethodAttribute eventAttribute, params string[] usingAttributes)
			: base(name, CodeNameType.Default, objectType, accessModifier, usingAttributes)
		{
			// The base constructor has already validated the name; void and array types are then
			// rejected with ArgumentException.
			CheckEventType(objectType);
			if (ObjectType.IsArray)
			{
				throw new ArgumentException(String.Format("Тип события \"{0}\" не может быть массивом.", objectType.ToString()), "innerType");
			}
			this.EventAttribute = eventAttribute;
		}
	}

	public sealed class CodeSpecializedEvent : CodeEventBase
	{
		public CodeBlock AddBlock
		{
			get;
			private set;
		}

		public CodeBlock RemoveBlock
		{
			get;
			private set;
		}

		public CodeSpecializedEvent(string name, CodeObjectType objectType, CodeAccessModifier accessModifier = CodeAccessModifier.Default, CodeMethodAttribute eventAttribute = CodeMethodAttribute.Normal, CodeBlock addBlock = null, CodeBlock removeBlock = null, params string[] usingAttributes)
			: base(name, objectType, accessModifier, eventAttribute, usingAttributes)
		{
			// A null accessor block is replaced by a block built from an empty string, so both
			// accessors always have a block to emit.
			AddBlock = addBlock ?? new CodeCSharpBlock(String.Empty, null);
			RemoveBlock = removeBlock ?? new CodeCSharpBlock(String.Empty, null);
			if (eventAttribute == CodeMethodAttribute.Abstract)
			{
				throw new ArgumentException(String.Format("Невозможно создать экземпляр объекта {0}, имеющего атрибут {1}.", typeof(CodeSpecializedEvent).Name, CodeMethodAttribute.Abstract.ToString()), "eventAttribute");
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Код корректен.")]
		protected override void generateCode(StringBuilder builder)
		{
			GenerateEventCode(builder);
			builder.AppendLine();
			builder.AppendLine("{");
			builder.AppendLine("add");
			GenerateBlockCode(builder, AddBlock);
			builder.AppendLine("remove");
			GenerateBlockCode(builder, RemoveBlock);
			builder.AppendLine("}");
		}

		protected override void getCodeBlocks(System.Collections.Generic.List<CodeBlock> blocks)
		{
			blocks.Add(AddBlock);
			blocks.Add(RemoveBlock);
			base.getCodeBlocks(blocks);
		}
	}
}
