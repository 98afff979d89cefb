using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Ralsavel.Core.Models.Code;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Коллекция аргументов публичных методов.
	/// </summary>
	public sealed class CodeArgumentCollection : CodeObjectCollection<CodeArgument>
	{
		/// <summary>
		/// This is the only validation applied on Insert and Set. Under AllowDefaultAttributesOnly,
		/// ref and out arguments are refused, while the Default collection accepts every attribute.
		/// </summary>
		private void checkItem(CodeArgument item)
		{
			// The mode is read at insert time, so switching ArgumentCollectionAttribute later does
			// not recheck arguments that are already in the collection.
			if (ArgumentCollectionAttribute == CodeArgumentCollectionAttribute.AllowDefaultAttributesOnly)
			{
				if (item.ArgumentAttribute != CodeArgumentAttribute.Default)
					throw new ArgumentException("В данную коллекцию CodeArgumentCollection невозможно добавить объект CodeArgument, имеющий атрибут ArgumentAttribute, отличный от Default.", "item");
			}
		}

		#region Свойства

		/// <summary>
		/// Тип значений данной коллекции, определяющий поведение методов <see cref="IList.Add"/>, <see cref="IList.Insert"/> и <see cref="IList.Remove"/> в случае использования недопустимых аргументов.
		/// </summary>
		/// <value>По умолчанию принимает значение:
		/// <c>
		/// <see cref="CodeArgumentCollectionAttribute.Default"/></c>
		/// </value>
		public CodeArgumentCollectionAttribute ArgumentCollectionAttribute { get; set; }
		/// <summary>
		/// Значение, показывающее, что данная коллекция архументов имеет параметры.
		/// </summary>
		public bool HasParams { get; set; }

		#endregion

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeArgumentCollection"/>, используя указанный тип данной коллекции, указывающий на необходимость использования метода <see cref="CodeObject"/> при добавлении, совокупность объектов, для которых необходимо сгенерировать код, и показатели, предопределяющие проверку добавляемых объектов <see cref="CodeObject"/>, производных от <see cref="ICodeGeneratable"/>, на равенство с объектом, определённым свойством <see cref="CodeObjectCollection{T}.Exclude(ICodeGeneratable)"/>.
		/// </summary>
		/// <param name="argumentCollectionAttribute">Тип установленных объектов <see cref="CodeArgument"/>.</param>
		/// <param name="hasParams">Значение, показывающее, что данная коллекция архументов имеет параметры.</param>
		/// <param name="items">Совокупность объектов, одинаковая для нескольких производных <see cref="CodeObject"/> от <see cref="ICodeGeneratable"/>.</param>
		public CodeArgumentCollection(CodeArgumentCollectionAttribute argumentCollectionAttribute = CodeArgumentCollectionAttribute.Default, bool hasParams = false, IEnumerable<CodeArgument> items = null)
			: base(CodeObjectCollectionGenerationType.CommaDivision, items)
		{
			// The base constructor receives the items before these assignments run. How those
			// items are added, and whether checkItem sees the new mode, depends on the base class.
			ArgumentCollectionAttribute = argumentCollectionAttribute;
			HasParams = hasParams;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeArgumentCollection"/>, используя указанный тип данной коллекции, указывающий на необходимость использования метода <see cref="CodeObject"/> при добавлении, совокупность объектов, для которых необходимо сгенерировать код, и показатели, предопределяющие проверку добавляемых объектов <see cref="CodeObject"/>, производных от <see cref="ICodeGeneratable"/>, на равенство с объектом, определённым свойством <see cref="CodeObjectCollection{T}.Exclude(ICodeGeneratable)"/>.
		/// </summary>
		/// <param name="argumentCollectionAttribute">Тип установленных объектов <see cref="CodeArgument"/>.</param>
		/// <param name="hasParams">Значение, показывающее, что данная коллекция архументов имеет параметры.</param>
		/// <param name="items">Совокупность объектов, одинаковая для нескольких производных <see cref="CodeObject"/> от <see cref="ICodeGeneratable"/>.</param>
		public CodeArgumentCollection(CodeArgumentCollectionAttribute argumentCollectionAttribute, bool hasParams, params CodeArgument[] items)
			: this(argumentCollectionAttribute, hasParams, (IEnumerable<CodeArgument>)items)
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeArgumentCollection"/>, используя указанную коллекцию <see cref="CodeArgument">аргументов</see> и указанный тип данной коллекции, устанавливаемый вместо <see cref="CodeArgumentCollectionAttribute"/> инициализируемой коллекции.
		/// </summary>
		/// <param name="items">Инициализируемая коллекция.</param>
		/// <param name="argumentCollectionAttribute">Значение, устанавливаемое вместо аналогичного свойства в инициализируемой коллекции.</param>
		public CodeArgumentCollection(CodeArgumentCollection items, CodeArgumentCollectionAttribute argumentCollectionAttribute)
			: this(argumentCollectionAttribute, items.HasParams, items)
		{
		}

		/// <summary>
		/// Переопределяет <see cref="IList.Insert"/> для указанного элемента в данном месте в коллекции для вставки, либо его замены.
		/// </summary>
		/// <param name="index">Указанный индекс, в который было добавлено указанное значение.</param>
		/// <param name="item">Указанный объект <see cref="CodeArgument"/>, осуществляющий добавление.</param>
		/// <exception cref="ArgumentNullException"><paramref name="item"/> имеет значение <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException">Задан тип коллекции <see cref="ArgumentCollectionAttribute"/> <see cref="CodeArgumentCollectionAttribute.AllowDefaultAttributesOnly"/>, а устанавливаемый элемент <paramref name="item"/> имеет свойство <see cref="CodeArgument.ArgumentAttribute"/>, отличное от <see cref="CodeArgumentAttribute.Default"/>.</exception>
		protected override void InsertItem(int index, CodeArgument item)
		{
			// The check runs before the base insert, so a rejected argument never enters the
			// collection.
			checkItem(item);
			base.InsertItem(index, item);
		}

		/// <summary>
		/// Переопределяет <see cref="CodeObjectCollection{T}.SetItem"/> для указанного элемента в данном месте в коллекции для вставки, либо его замены.
		/// </summary>
		/// <param name="index">Указанный значением индекс, в котором было добавлено указанное значение.</param>
		/// <param name="item">Указанный значением объект <see cref="CodeArgument"/>, который представляет добавляемый элемент.</param>
		/// <exception cref="ArgumentNullException"><paramref name="item"/> имеет значение <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException">Задан тип коллекции <see cref="ArgumentCollectionAttribute"/> <see cref="CodeArgumentCollectionAttribute.AllowDefaultAttributesOnly"/>, а устанавливаемый элемент <paramref name="item"/> имеет свойство <see cref="CodeArgument.ArgumentAttribute"/>, отличное от <see cref="CodeArgumentAttribute.Default"/>.</exception>
		protected override void SetItem(int index, CodeArgument item)
		{
			// Replacing an element goes through the same rule as inserting one, so the indexer
			// cannot bypass it either.
			checkItem(item);
			base.SetItem(index, item);
		}
		/// <summary>
		/// Вызывает этот метод для генерации кода для указанного элемента, определённого объектом <see cref="StringBuilder"/>, при генерации кода для текущей коллекции, если данный элемент не описан свойством <see cref="CodeObjectCollection{T}.Exclude(ICodeGeneratable)">Exclude</see>. При переопределении в производном классе и при наличии параметра <c>isLastItem</c> со значением <see langword="true"/> и текущем значении параметра <see cref="HasParams"/>, равном <see langword="true"/>, добавляет в поток вывода ключевое слово <c>params</c>, после чего происходит непосредственная генерация кода для указанного элемента.
		/// </summary>
		/// <param name="builder">Объект <see cref="StringBuilder"/>, задающий поток вывода, в который происходит запись генерируемого кода.</param>
		/// <param name="item">Объект <see cref="CodeArgument"/>, для которого генерируется код.</param>
		/// <param name="isLastItem">Значение, показывающее, что аргумент является последним.</param>
		protected override void GenerateItemCode(StringBuilder builder, CodeArgument item, bool isLastItem)
		{
			// Генерация params только для последнего
			if (isLastItem && HasParams)
			{
				// params cannot be combined with ref or out in C#. Checking here, at generation
				// time, catches a HasParams value set after the items were added.
				if (item.ArgumentAttribute != CodeArgumentAttribute.Default)
					throw new RalsavelCoreException("InvalidArgumentParamsRefOut", string.Format("Аргумент \"{0}\" не может совмещать ключевое слово params и атрибуты ref или out.", item.Name));

				// params requires an array type, so for example "Int32 values" is rejected while
				// "Int32[] values" passes.
				if (!item.ObjectType.IsArray)
					throw new RalsavelCoreException("InvalidParamsNotArray", string.Format("Тип \"{0}\" не является массивом, невозможно использовать ключевое слово params.", item.ObjectType.ToString()));

				// " params" is written before the argument's own text, giving output like "params
				// Int32[] values".
				builder.Append(" params");
			}

			// Every argument, including a params one, is then generated by the base
			// implementation, which also handles the comma separation.
			base.GenerateItemCode(builder, item, isLastItem);
		}
	}
}
