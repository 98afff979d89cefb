using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
    /// <summary>
    /// Represents a specialized event with add and remove blocks.
    /// </summary>
    public sealed class CodeSpecializedEvent : CodeEventBase
    {
        /// <summary>
        /// Gets or sets code block of the add accessor.
        /// </summary>
        public CodeBlock AddBlock { get; private set; }
        /// <summary>
        /// Gets or sets code block of the remove accessor.
        /// </summary>
        public CodeBlock RemoveBlock { get; private set; }

        protected override void generateCode(StringBuilder builder)
        {
            this.GenerateEventCode(builder);
            builder.CheckExpectedParameter("builder");
            this.AddBlock.CheckExpectedParameter(PropertyOf<CodeSpecializedEvent>.GetMemberName(x => x.AddBlock));
            this.RemoveBlock.CheckExpectedParameter(PropertyOf<CodeSpecializedEvent>.GetMemberName(x => x.RemoveBlock));

            // The add and remove blocks are written through ToString inside "{ add { } remove { }
            // }".
            builder.Append("{\nadd\n{ \n").Append(this.AddBlock).Append("\n}\nremove\n{ \n").Append(this.RemoveBlock).Append("\n}\n}\n");
        }
        protected override void getCodeBlocks(List<CodeBlock> blocks)
        {
            // Both the add and remove blocks are required.
            blocks.CheckExpectedParameter("blocks").AddRange(new CodeBlock[2] { this.AddBlock.CheckExpectedParameter(PropertyOf<CodeSpecializedEvent>.GetMemberName(x => x.AddBlock)), this.RemoveBlock.CheckExpectedParameter(PropertyOf<CodeSpecializedEvent>.GetMemberName(x => x.RemoveBlock)) });
        }
    }
    /// <summary>
    /// Represents an event has only
    /// - an anestor event name;
    /// - attributes of the event.
    /// </summary>
    public sealed class CodeEvent : CodeEventBase
    {
        protected override void generateCode(StringBuilder builder)
        {
            // Only the header is written, with no ";" after the name.
            this.GenerateEventCode(builder);
        }
    }
}
