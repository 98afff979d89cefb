using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Metadata;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

namespace Ralsavel.Shell {
	/// <summary>
	/// Определяет метаданные движка (тип носителей знания должен поддерживать возможность сериализации).
	/// </summary>
	[Serializable]
	public class ShellMetadata : MetadataCollection<MetadataItem> {

		#region ShellMetadata constants
		/// <summary>
		/// Количество изменений значений, после которых значение можно считать неверным.
		/// </summary>
		public const int WrongValuesLimit = -1;
		/// <summary>
		/// Устанавливает режим обработки значений без ограничения их количества.
		/// </summary>
		public const int UnlimitedValuesCount = 0;
		/// <summary>
		/// Устанавливает режим обработки значений с ограничением на одно значение.
		/// </summary>
		public const int DontSaveOldValues = 1;

		#endregion

		#region ShellMetadata fields and initialization

		[NonSerialized]
		IMetadataInfoProvider infoProvider;

		/// <summary>
		/// A null provider falls back to SystemInfoProvider.Shared, so the default items always
		/// have a provider to create their values.
		/// </summary>
		void initDefault(IMetadataInfoProvider infoProvider = null) {
			if (ReferenceEquals(infoProvider, null))
				infoProvider = SystemInfoProvider.Shared;
			SetItem(new MetadataItem(infoProvider, "Knowledge_Linker"));
			SetItem("IsRetrying", false);
			SetItem("IsReady", true);
		}
		/// <summary>
		/// infoProvider and namespace back-links are not serialized, so each namespace is
		/// re-attached to this collection after deserialization.
		/// </summary>
		[OnDeserialized]
		void onDeserialized(StreamingContext context) {
			if (ReferenceEquals(infoProvider, null))
				infoProvider = SystemInfoProvider.Shared;
			foreach (var namespaceItem in Namespaces)
				namespaceItem.SetMetadata(this);
		}

		[ContractInvariantMethod]
		void ObjectInvariant() {
			// Every instance must hold an info provider, because SetItem and the namespace helpers
			// resolve item info through it.
			Contract.Invariant(infoProvider != null);
		}

		MetadataNamespace createNamespace(string name, IMetadataInfoProvider infoProvider) {
			var value = infoProvider.GetInfo("Knowledge_Linker.Namespace").CreateValue(name);
			var namespaceItem = new MetadataNamespace(value, this);
			return namespaceItem;
		}
		/// <summary>
		/// With throwException set, adding a namespace whose name already exists throws; otherwise
		/// the new, unattached namespace is returned.
		/// </summary>
		MetadataNamespace addNamespace(string name, IMetadataInfoProvider infoProvider, bool throwException = true) {
			var namespaceItem = createNamespace(name, infoProvider);
			if (!Namespaces.TryAdd(namespaceItem) && throwException)
				throw new ArgumentException(Resources.MetadataInfoProvider_AddExistedNamespace(namespaceItem.Name));
			return namespaceItem;
		}
		void include(ShellMetadata metadata) {
			Contract.Requires(metadata != null);
			foreach (var item in metadata)
				SetItem(item);
		}

		/// <summary>
		/// Возвращает информацию о метаданном элементе.
		/// </summary>
		/// <param name="name">Имя элемента.</param>
		/// <param name="setValueIfNeccessary">
		///		Устанавливает значение, возвращаемое если элемент
		///		отсутствует - если null и элемент отсутствует, генерируется ошибка.
		/// </param>
		MetadataItem getItem(string name, object setValueIfNeccessary) {
			// A name without a dot refers to this level; "A.B.c" walks namespaces A and B and
			// names item c.
			Contract.Requires<ArgumentNullException>(!ReferenceEquals(name, null));

			string itemName;
			var level = getItemPosition(name, out itemName);
			// A missing item is created when a default value is given; with a null default the
			// lookup throws KeyNotFoundException.
			if (!level.Contains(itemName)) {
				if (!ReferenceEquals(setValueIfNeccessary, null)) {
					SetItem(name, setValueIfNeccessary);
				} else {
					throw new KeyNotFoundException(
						Resources.Metadata_ItemNotFound(name)
					);
				}
			}
			// The cast selects the base collection's key indexer on the resolved level.
			return ((MetadataCollection<MetadataItem>)level)[itemName];
		}
		/// <summary>
		/// Возвращает пространство имён с заданным именем.
		/// </summary>
		/// <param name="createNamespaceIfNecessary">Создавать пространство, если отсутствует.</param>
		MetadataNamespace getNamespace(string name, bool createNamespaceIfNecessary) {
			var metadataMetadataNamespace = Namespaces;
			if (metadataMetadataNamespace.Contains(name))
				return metadataMetadataNamespace[name];
			if (createNamespaceIfNecessary)
				return AddNamespace(name);
			throw new ArgumentException(Resources.MetadataInfoProvider_NamespaceNotFound(name));
		}
		/// <summary>
		/// Splits a dotted name into the owning level and the final segment; every namespace along
		/// the path must already exist or ArgumentException is thrown.
		/// </summary>
		ShellMetadata getItemPosition(string name, out string itemName) {
			Contract.Requires<ArgumentNullException>(!ReferenceEquals(name, null));
			Contract.Ensures(Contract.Result<ShellMetadata>() != null);

			if (name.Contains('.')) {
				// Empty segments are dropped, so "A..b" resolves like "A.b".
				var nameSpace = name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
				var namespaceName = nameSpace[0];
				var nextLevel = ContainsNamespace(namespaceName) ? GetNamespace(namespaceName).Metadata : null;
				if (ReferenceEquals(nextLevel, null))
					throw new ArgumentException(Resources.UndefinedNamespace(namespaceName));
				// Skip(1).Take(Length - 2) visits only the middle segments; for "A.B.C.x" that is
				// B and C, the first was resolved above and the last is the item name.
				var shortName = nameSpace.Skip(1).Take(nameSpace.Length - 2).Aggregate(
					nextLevel,
					(currentLevel, currentName) => {
						var lastLevel = currentLevel;
						currentLevel = lastLevel.Namespaces.Contains(currentName) ? lastLevel.Namespaces[currentName].Metadata : null;
						if (ReferenceEquals(currentLevel, null))
							throw new ArgumentException(Resources.UndefinedNamespace(currentName));
						return currentLevel;
					}
				);
				itemName = nameSpace[nameSpace.Length - 1];
				return shortName;
			} else {
				itemName = name;
				return this;
			}
		}

		#endregion

		#region ShellMetadata members

		/// <summary>
		/// Получает коллекцию пространств имён.
		/// </summary>
		public MetadataCollection<MetadataNamespace> Namespaces { get; private set; }
		public object this[string name] {
			get { return GetItem(name).Value; }
			set { SetItem(name, value); }
		}

		/// <summary>
		/// Получает конкретизированное значение метаданного элемента.
		/// </summary>
		public T GetValue<T>(string name) {
			var value = this[name];
			return (T)value;
		}
		public MetadataItem GetItem(string name) {
			MetadataItem item;
			// The result is ignored, so a missing item or unknown namespace yields null instead of
			// an exception.
			this.TryGetItem(name, out item);
			return item;
		}
		/// <summary>
		/// Both unknown items and unknown namespaces count as "not found" and return false.
		/// </summary>
		public bool TryGetItem(string name, out MetadataItem item) {
			Contract.Requires<ArgumentNullException>(!ReferenceEquals(name, null));
			try {
				item = getItem(name, null);
				return true;
			} catch (KeyNotFoundException) {
				item = null;
				return false;
			} catch (ArgumentException) {
				item = null;
				return false;
			}
		}
		public bool ContainsItem(string name) {
			var item = default(MetadataItem);
			return TryGetItem(name, out item);
		}

		/// <summary>
		/// Возвращает пространство имён с заданным именем.
		/// </summary>
		public MetadataNamespace GetNamespace(string name) {
			return getNamespace(name, false);
		}
		public bool TryGetNamespace(string name, out MetadataNamespace item) {
			Contract.Requires<ArgumentNullException>(!ReferenceEquals(name, null));

			var namespaces = Namespaces;
			item = namespaces.Contains(name) ? namespaces[name] : null;
			return !ReferenceEquals(item, null);
		}
		public bool ContainsNamespace(string name) {
			var item = default(MetadataNamespace);
			return TryGetNamespace(name, out item);
		}

		/// <summary>
		/// Удаляет метаданный элемент.
		/// </summary>
		public bool RemoveItem(string name) {
			string itemName;
			var shortName = getItemPosition(name, out itemName);
			return shortName.Remove(itemName);
		}

		/// <summary>
		/// Устанавливает новое значение метаданного элемента.
		/// </summary>
		/// <param name="name">Имя элемента.</param>
		/// <param name="value">Новое значение элемента.</param>
		public MetadataItem SetItem(string name, object value) {
			string itemName;
			var shortName = getItemPosition(name, out itemName);
			return shortName.SetItem(shortName.infoProvider.GetInfo(itemName).CreateValue(value));
		}
		public MetadataItem SetItem(IMetadataValue value) {
			// A value already owned by this collection is returned as is rather than copied.
			if (value.Metadata == this)
				return (MetadataItem)value;
			string itemName;
			// The value's owning path is prefixed so the copy lands in the matching namespace
			// here.
			var fullname = value.Metadata.FullName + (ReferenceEquals(value.Metadata, this) ? "" : ".") + value.Name;
			var shortName = getItemPosition(fullname, out itemName);
			return shortName.SetItem(shortName.infoProvider.GetInfo(value.Name).CreateValue(value.Value));
		}
		/// <summary>
		/// Устанавливает значение метаданного элемента, если тот отсутствует.
		/// </summary>
		/// <param name="name">Имя элемента.</param>
		/// <param name="value">Устанавливаемое значение.</param>
		/// <returns>Старое или собственное (если таково не было) значение элемента.</returns>
		public MetadataItem SetIfUndefined(string name, object value) {
			string itemName;
			var shortName = getItemPosition(name, out itemName);
			// A null value never overwrites; an existing item with a non-null value is kept;
			// otherwise the value is created and stored.
			return ReferenceEquals(value, null)
				? getItem(name, null)
				: shortName.ContainsItem(itemName) && GetItem(name).Value != null
					? getItem(name, null)
					: SetItem(shortName.infoProvider.GetInfo(itemName).CreateValue(value));
		}
		/// <summary>
		/// Устанавливает значение метаданного элемента, если тот отсутствует.
		/// </summary>
		/// <param name="value">Устанавливаемое значение.</param>
		/// <returns>Старое или собственное (если таково не было) значение элемента.</returns>
		public MetadataItem SetIfUndefined(IMetadataValue value) {
			if (value.Metadata == this)
				return (MetadataItem)value;
			string itemName;
			var fullname = value.Metadata.FullName + (ReferenceEquals(value.Metadata, this) ? "" : ".") + value.Name;
			var shortName = getItemPosition(fullname, out itemName);
			// As in the name-based overload, an item is only replaced when it is missing or holds
			// null.
			return shortName.ContainsItem(value.Name) && shortName.GetItem(value.Name).Value != null
				? shortName.getItem(value.Name, null)
				: SetItem(shortName.infoProvider.GetInfo(value.Name).CreateValue(value.Value));
		}

		/// <summary>
		/// Устанавливает пространство имён с заданным именем (создаётся, если отсутствует).
		/// </summary>
		public MetadataNamespace SetNamespace(string name) {
			return getNamespace(name, true);
		}

		/// <summary>
		/// Добавляет пространство имён с заданным именем.
		/// </summary>
		public MetadataNamespace AddNamespace(string name, IMetadataInfoProvider infoProvider = null) {
			// Without an explicit provider the namespace shares this collection's provider.
			var provider = infoProvider;
			if (ReferenceEquals(provider, null))
				provider = this.infoProvider;
			return addNamespace(name, provider);
		}
		/// <summary>
		/// The new namespace gets its own provider limited to valuesLimit; see UnlimitedValuesCount
		/// and DontSaveOldValues.
		/// </summary>
		public MetadataNamespace AddNamespace(string name, int valuesLimit, out IMetadataInfoProvider infoProvider) {
			infoProvider = new MetadataInfoProvider(valuesLimit);
			return addNamespace(name, infoProvider);
		}
		/// <summary>
		/// Добавляет пространство имён с заданным именем и ограничивает количество изменений на его метаданных.
		/// </summary>
		public MetadataNamespace AddNamespace(string name, int valuesLimit) {
			IMetadataInfoProvider infoProvider;
			return AddNamespace(name, valuesLimit, out infoProvider);
		}

		/// <summary>
		/// Включает метаданные метаданных (может переполнить их новыми значениями).
		/// </summary>
		public void Include(ShellMetadata metadata) {
			include(metadata);
		}

		/// <summary>
		/// Принудительно инкрементирует целочисленный метаданный элемент.
		/// </summary>
		/// <param name="delta">Объём инкрементирования.</param>
		/// <exception cref="NotSupportedException">Метод возможен, только если выполняется условие: IntType || LongType.</exception>
		public void IncrementInt32(string name, int delta = 1) {
			// A null value counts as zero; Int64 items are summed as long, all others are unboxed
			// as int.
			var item = GetItem(name);
			var value = item.Value;
			if (ReferenceEquals(value, null))
				value = 0;
			// Other item types fail the (int) unbox with InvalidCastException.
			SetItem(name, item.ValueType == SystemInfoProvider.Shared.Int64Type ? (object)(Convert.ToInt64(value) + delta) : (int)value + delta);
		}
		/// <summary>
		/// Принудительно инкрементирует целочисленный метаданный элемент.
		/// </summary>
		/// <param name="delta">Объём инкрементирования.</param>
		/// <exception cref="NotSupportedException">Метод возможен, только если выполняется условие: IntType || LongType.</exception>
		public void IncrementInt64(string name, long delta = 1) {
			var item = GetItem(name);
			var value = item.Value;
			if (ReferenceEquals(value, null))
				value = 0;
			// Same conversion as IncrementInt32; on an Int32 item the long delta is added to an
			// int and the long result is stored.
			SetItem(name, item.ValueType == SystemInfoProvider.Shared.Int64Type ? (object)(Convert.ToInt64(value) + delta) : (int)value + delta);
		}

		#endregion

		#region ShellMetadata overrides

		protected override IMetadataInfoProvider getInfoProvider() {
			return infoProvider;
		}
		protected sealed override int limitValues() {
			return 0;
		}
		/// <summary>
		/// Every inserted item is attached to this collection before it enters the base list.
		/// </summary>
		protected sealed override void InsertItem(int index, MetadataItem item) {
			item.SetMetadata(this, true);
			base.InsertItem(index, item);
		}

		#endregion
	}
}
