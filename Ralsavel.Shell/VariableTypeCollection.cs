/*
 * A keyed collection of variable types looked up by name, using each type's Name as the key. It
 * also offers the thread-current collection, a read-only variant, and a factory for the seven
 * built-in types. Variables resolve their type by name through the environment's collection.
 */
using System.Collections.Generic;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Коллекция типов переменных, доступных по имени.
	/// </summary>
	public sealed class VariableTypeCollection : ObjectKeyedCollection<string, VariableType>
	{
		public VariableTypeCollection(IEnumerable<VariableType> items = null, bool isReadOnly = false)
			: base(items, isReadOnly)
		{
		}

		/// <summary>
		/// Коллекция типов, текущая для потока.
		/// </summary>
		public static VariableTypeCollection CurrentContext
		{
			get { return GlobalContext.VariableTypeGlobalCollection.CurrentContext; }
		}

		protected override string GetKeyForItem(VariableType item)
		{
			return item.Name;
		}

		public VariableTypeCollection AsReadOnly()
		{
			// Returns this same instance when it is already read-only. Otherwise it builds a new
			// read-only collection from the current items.
			return IsReadOnly ? this : new VariableTypeCollection(this, true);
		}

		/// <summary>
		/// Создает коллекцию встроенных типов оболочки.
		/// </summary>
		public static VariableTypeCollection CreateDefaultTypeCollection()
		{
			// The Boolean, Integer and TimeSpan value classes look up their type by name in the
			// thread-current collection, so the collection in use must contain those types.
			return new VariableTypeCollection(new VariableType[]
				{
					new VariableBooleanType(),
					new VariableIntegerType(),
					new VariableRealType(),
					new VariableStringType(),
					new VariableDecimalType(),
					new VariableDateTimeType(),
					new VariableTimeSpanType()
				});
		}
	}
}
