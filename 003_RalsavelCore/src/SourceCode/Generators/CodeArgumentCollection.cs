/*
 * Holds the arguments of a method or delegate as a CodeObjectCollection of CodeArgument,
 * overriding the base's insert and replace hooks and its per-item code generation hook.
 */
using System.Text;
using Ralsavel.Core.SourceCode.Generators;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a list of arguments for a method or delegate.
	/// </summary>
	public sealed class CodeArgumentCollection : CodeObjectCollection<CodeArgument>
	{
		private void checkItem(CodeArgument item)
		{
			
		}

		/// <summary>
		/// Overrides the base insert hook and passes the item to the base at the same index.
		/// </summary>
		protected override void InsertItem(int index, CodeArgument item)
		{
			base.InsertItem(index, item);
		}

		protected override void SetItem(int index, CodeArgument item)
		{
			base.SetItem(index, item);
		}

		protected override void GenerateItemCode(StringBuilder builder, CodeArgument item, bool isLastItem)
		{
			
		}
	}
}
