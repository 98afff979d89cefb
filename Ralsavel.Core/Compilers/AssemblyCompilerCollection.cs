/*
 * Keyed collection of compilers indexed by their Name. Insert and replace reject an instance that
 * is already present or a name that is already taken. When a manager was given, each added
 * compiler is bound to the manager's AppDomain. LastItem records the most recently stored
 * compiler. CompileAll runs every compiler in order.
 */
using System.Collections.ObjectModel;

namespace Ralsavel.Core.Compilers
{
	public sealed class AssemblyCompilerCollection<TUnit> : KeyedCollection<string, IAssemblyAppDomainCompiler<TUnit>>
	{
		private readonly AssemblyCompilerManager<TUnit> manager;

		private void checkItem(IAssemblyAppDomainCompiler<TUnit> item, string itemName)
		{
			if (base.Contains(item))
			{
				throw new System.ArgumentException(
					string.Format("Указанный компилятор с именем \"{0}\" уже добавлен в коллекцию.", itemName), "item");
			}
		}

		private void checkItemName(string itemName)
		{
			if (Contains(itemName))
			{
				throw new System.ArgumentException(
					string.Format("Компилятор с заданным именем \"{0}\" уже добавлен в коллекцию.", itemName), "item");
			}
		}

		private void setAppDomain(IAssemblyAppDomainCompiler<TUnit> item)
		{
			if (manager != null)
			{
				item.SetAppDomain(manager.AppDomain);
			}
		}

		public IAssemblyAppDomainCompiler<TUnit> LastItem { get; private set; }

		public AssemblyCompilerCollection(AssemblyCompilerManager<TUnit> manager)
		{
			this.manager = manager;
		}

		/// <summary>
		/// Counts only the compilers whose Compile returned true. A false result does not stop the
		/// loop, and an empty collection returns 0.
		/// </summary>
		public int CompileAll(AssemblyCompilationType compilationType = AssemblyCompilationType.Default, bool compileOnlyNew = false)
		{
			int count = 0;

			foreach (var compiler in this)
			{
				if (compiler.Compile(compilationType, compileOnlyNew))
				{
					count++;
				}
			}

			return count;
		}

		protected override string GetKeyForItem(IAssemblyAppDomainCompiler<TUnit> item)
		{
			return item.Name;
		}

		protected override void InsertItem(int index, IAssemblyAppDomainCompiler<TUnit> item)
		{
			// LastItem is cleared first, so if a check below throws it is null rather than still
			// pointing at an earlier item.
			LastItem = null;
			var itemName = GetKeyForItem(item);

			checkItem(item, itemName);
			checkItemName(itemName);
			// The AppDomain is set before base.InsertItem. If SetAppDomain throws, the item is
			// never added.
			setAppDomain(item);

			base.InsertItem(index, item);
			LastItem = item;
		}

		protected override void SetItem(int index, IAssemblyAppDomainCompiler<TUnit> item)
		{
			LastItem = null;
			var oldItem = base[index];

			// Assigning the same instance to its own slot is a no-op apart from restoring
			// LastItem.
			if (oldItem == item)
			{
				LastItem = item;
				return;
			}

			var newItemName = GetKeyForItem(item);

			checkItem(item, newItemName);

			var oldItemName = oldItem != null ? GetKeyForItem(oldItem) : null;

			// The name is checked only when it differs from the replaced item's name, because that
			// item gives its key up. A null oldItemName never equals, so the name is checked.
			if (!newItemName.Equals(oldItemName))
			{
				checkItemName(newItemName);
			}

			setAppDomain(item);

			base.SetItem(index, item);
			LastItem = item;
		}
	}
}
