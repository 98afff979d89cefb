/*
 * Holds ordered code objects for generation. Every insert or replacement first asks
 * CodeAcceptorAttribute whether this collection type accepts the item type, and throws otherwise.
 * GenerateCode links each item to LinkedObject, then emits the items with separators chosen by
 * GenerationType; GetCodeBlocks and ExtractConstDirectives pass through to the items.
 * CodeNamespaceCollection is a line-separated collection marked as accepting Namespace targets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	public class CodeObjectCollection<T> : Collection<T>, ICodeGenerator, IHasLinkedObject, IConstDirectivesExtractor
		where T : CodeObjectBase
	{
		public CodeObjectCollectionGenerationType GenerationType
		{
			get;
			private set;
		}

		public CodeObjectBase LinkedObject
		{
			get;
			set;
		}

		protected virtual void GenerateItemCode(StringBuilder builder, T item, bool isLastItem)
		{
			item.GenerateCode(builder);
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Код завершен.")]
		protected virtual void getCodeBlocks(List<CodeBlock> blocks)
		{
			foreach (T item in this)
			{
				item.GetCodeBlocks(blocks);
			}
		}

		protected void LinkObjects()
		{
			if (LinkedObject != null)
			{
				CodeItem.LinkObjects(this, LinkedObject);
			}
		}

		/// <summary>
		/// Passes the runtime types of the collection and the item, not T, so the answer depends on
		/// the concrete classes.
		/// </summary>
		protected bool CanAccept(T item)
		{
			return CodeAcceptorAttribute.CanAccept(this.GetType(), item.GetType());
		}

		protected void CheckAcceptability(T item)
		{
			if (!CanAccept(item))
			{
				throw new RalsavelCoreException("InvalidCodeCollectionObject", String.Format("Коллекция объектов исходного кода не может содержать объекты типа {0}.", item.GetType().Name));
			}
		}

		/// <summary>
		/// A null items argument leaves the collection empty, whereas AddRange itself throws on
		/// null.
		/// </summary>
		public CodeObjectCollection(CodeObjectCollectionGenerationType generationType = CodeObjectCollectionGenerationType.Normal, IEnumerable<T> items = null)
		{
			GenerationType = generationType;
			if (items != null)
			{
				AddRange(items);
			}
		}

		public CodeObjectCollection(CodeObjectCollectionGenerationType generationType, params T[] items)
			: this(generationType, (IEnumerable<T>)items)
		{

		}

		public CodeObjectCollection(CodeObjectCollection<T> items)
			: this(items.GenerationType, (IEnumerable<T>)items)
		{

		}

		public void AddRange(IEnumerable<T> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}
			foreach (T item in items)
			{
				Add(item);
			}
		}

		public void AddRange(params T[] items)
		{
			AddRange((IEnumerable<T>)items);
		}

		/// <summary>
		/// Add and Insert both reach this override and the indexer setter reaches SetItem, so every
		/// public way of adding or replacing runs the acceptability check.
		/// </summary>
		protected override void InsertItem(int index, T item)
		{
			CheckAcceptability(item);
			base.InsertItem(index, item);
		}

		protected override void SetItem(int index, T item)
		{
			CheckAcceptability(item);
			base.SetItem(index, item);
		}

		public void GetCodeBlocks(List<CodeBlock> blocks)
		{
			if (blocks == null)
			{
				throw new ArgumentNullException("blocks");
			}
			getCodeBlocks(blocks);
		}

		public CodeBlock[] GetCodeBlocks(bool removeEmptyBlocks = false)
		{
			return CodeItem.GetCodeBlocks(this, removeEmptyBlocks);
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Код завершен.")]
		public void GenerateCode(StringBuilder builder)
		{
			// Linking runs before any item is written, so each item implementing IHasLinkedObject
			// already carries LinkedObject during its own generation; with LinkedObject null no
			// linking happens.
			LinkObjects();
			// Counts down so the last item is known without indexing; a separator goes only
			// between items, so three items with CommaDivision give "a,b,c", and Normal adds
			// nothing.
			int itemsRemainderCount = Count;
			foreach (T item in this)
			{
				itemsRemainderCount--;
				bool lastIteration = (itemsRemainderCount == 0);
				GenerateItemCode(builder, item, lastIteration);
				if (!lastIteration)
				{
					switch (GenerationType)
					{
						case CodeObjectCollectionGenerationType.LineFeed:
							builder.AppendLine();
							break;
						case CodeObjectCollectionGenerationType.CommaDivision:
							builder.Append(',');
							break;
					}
				}
			}
		}

		public string GenerateCode()
		{
			return CodeItem.GetGeneratedCode(this);
		}

		object IHasLinkedObject.LinkedObject
		{
			get
			{
				return LinkedObject;
			}
			set
			{
				// The cast makes a value that is not a CodeObjectBase throw InvalidCastException;
				// null is stored as is.
				LinkedObject = (CodeObjectBase)value;
			}
		}

		/// <summary>
		/// Only items that themselves implement IConstDirectivesExtractor are asked; the others are
		/// skipped.
		/// </summary>
		public void ExtractConstDirectives()
		{
			foreach (object value in this)
			{
				IConstDirectivesExtractor valueDir = value as IConstDirectivesExtractor;
				if (valueDir != null)
				{
					valueDir.ExtractConstDirectives();
				}
			}
		}
	}

	[CodeAcceptorAttribute(Target = CodeItemTarget.Namespace)]
	public sealed class CodeNamespaceCollection : CodeObjectCollection<CodeObjectBase>
	{
		public CodeNamespaceCollection(IEnumerable<CodeObjectBase> items = null)
			: base(CodeObjectCollectionGenerationType.LineFeed, items)
		{

		}

		public CodeNamespaceCollection(params CodeObjectBase[] items)
			: this((IEnumerable<CodeObjectBase>)items)
		{

		}
	}
}
