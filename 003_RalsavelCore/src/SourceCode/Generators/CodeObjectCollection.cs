using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a collection of instances of CodeObjectBase-inherited class.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class CodeObjectCollection<T> : Collection<T>, ICodeGenerator, IHasLinkedObject, IConstDirectivesExtractor where T : CodeObjectBase
	{
		/// <summary>
		/// Gets type of generation of C# code.
		/// </summary>
		public CodeObjectCollectionGenerationType GenerationType { get; private set; }
		/// <summary>
		/// Gets or sets linked object of CodeObjectCollection instance. Normally, valid type of the argument is inherited from ILinkedObject.
		/// </summary>
		public CodeObjectBase LinkedObject { get; set; }

		/// <summary>
		/// Generates item singature.
		/// </summary>
		/// <param name="builder"></param>
		protected virtual void GenerateItemCode(StringBuilder builder, T item, bool isLastItem)
		{
			builder.CheckExpectedParameter("builder");
			item.GenerateCode(builder);
			// In CommaDivision mode a "," separates the items, with none after the last item. In other
			// modes the items are written back to back.
			builder.AppendIf((this.GenerationType == CodeObjectCollectionGenerationType.CommaDivision) && !isLastItem, ',');
		}

		/// <summary>
		/// Gets code blocks of assigned items.
		/// </summary>
		/// <param name="blocks"></param>
		protected virtual void getCodeBlocks(List<CodeBlock> blocks)
		{
			blocks.CheckExpectedParameter("blocks");
			// The cast relies on IEnumerable<T> being covariant, since T derives from
			// CodeObjectBase.
			foreach (CodeObjectBase item in this as IEnumerable<CodeObjectBase>)
				item.GetCodeBlocks(blocks);
		}
		protected void LinkObjects()
		{
			CodeItem.LinkObjects(this, this.LinkedObject);
		}
		/// <summary>
		/// Gets whether an acceptor can accept a target with the type 'T'.
		/// </summary>
		/// <returns></returns>
		protected bool CanAccept(T item)
		{
			// The result depends only on this collection's type and the LinkedObject's type, never
			// on item. LinkedObject must therefore be set before any item is added.
			return CodeAcceptorAttribute.CanAccept(this.GetType(), this.LinkedObject.CheckExpectedParameter("this.LinkedObject").GetType());
		}
		protected void CheckAcceptability(T item)
		{
            item.CheckExpectedParameter("target");
			if (!this.CanAccept(item))
				throw new NotSupportedException();
		}

		public void AddRange(IEnumerable<T> items)
		{
            items.CheckExpectedParameter("items").Do((values) =>
            {
                foreach (T item in values)
                    this.Add(item);
            });
		}
		public void AddRange(params T[] items)
		{
			// Copies the array into a list and goes through the same Add, so each item is checked.
			this.AddRange(items.ToList());
		}
		protected override void InsertItem(int index, T item)
		{
			// Add, Insert and the indexer all pass through this check.
			this.CheckAcceptability(item);

			base.InsertItem(index, item);
		}
		protected override void SetItem(int index, T item)
		{
			this.CheckAcceptability(item);

			base.SetItem(index, item);
		}

		public void GetCodeBlocks(List<CodeBlock> blocks)
		{ blocks.CheckExpectedParameter("blocks").Do((codeBlocks) => this.getCodeBlocks(codeBlocks)); }
		public CodeBlock[] GetCodeBlocks(bool removeEmptyBlocks = false)
		{
			return CodeItem.GetCodeBlocks(this, removeEmptyBlocks);
		}
		public void GenerateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			// The last-item flag lets CommaDivision mode leave out the trailing separator.
			for (int index = 0; index < this.Count; index++)
				this.GenerateItemCode(builder, this[index], index == this.Count - 1);
		}
		public string GenerateCode()
		{
			StringBuilder builder = new StringBuilder();
			this.GenerateCode(builder);
			return builder.ToString();
		}
		object IHasLinkedObject.LinkedObject
		{
			get
			{
				if (this.LinkedObject != null)
					return this.LinkedObject;
				// Reading through the interface throws InvalidCastException when nothing is
				// linked, whereas the public property returns null.
				throw new InvalidCastException("CodeObjectCollection<T> target is null.");
			}
			set
			{
				value.CheckExpectedParameter("value");
                // A value that is not already a CodeObjectBase goes through CheckTypeCast.
                this.LinkedObject = value as CodeObjectBase ?? value.CheckTypeCast<CodeObjectBase>();
			}
		}
		public void ExtractConstDirectives()
		{
			// Only items that implement IConstDirectivesExtractor are visited.
			foreach (CodeObjectBase item in this as IEnumerable<CodeObjectBase>)
				if (item is IConstDirectivesExtractor)
					(item as IConstDirectivesExtractor).ExtractConstDirectives();
		}
	}
}
