using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
  /// <summary>
  /// Список объектов <see cref="CodeVarCollection"/>, содержащих в себе элементы <see cref="CodeVar"/>.
  /// </summary>
  public sealed class CodeVarMultipleCollections : KeyedCollection<string, CodeVarCollection>
  {
    // Constructors
    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="CodeVarMultipleCollections"/>.
    /// </summary>
    public CodeVarMultipleCollections()
    {
    }


    // Methods
    /// <summary>
    /// Получает коллекцию значений <see cref="CodeVar"/> текущего списка.
    /// </summary>
    /// <param name="excludeDuplicates">Если принимает значение <c>true</c>, в итоговую коллекцию не добавляются повторные значения <see cref="CodeVar"/>.</param>
    /// <returns><see cref="IEnumerable&lt;T&gt;"/> элементов <see cref="CodeVar"/> текущего экземпляра.</returns>
    public IEnumerable<CodeVar> GetValues(bool excludeDuplicates = true)
    {
      // The outer loop keeps the order of the collections, and items keep their order within each
      // one.
      List<CodeVar> result = new List<CodeVar>();
      if (!excludeDuplicates)
      {
        foreach (CodeVarCollection item in this)
        {
          result.AddRange(item);
        }
      }
      else
      {
        foreach (CodeVarCollection item in this)
        {
          foreach (CodeVar var in item)
          {
            // List.Contains makes this quadratic in the total item count, and the first occurrence
            // wins; equality is CodeVar's Equals.
            if (!result.Contains(var)) result.Add(var);
          }
        }
      }
      return result;
    }


    // Methods - System
    /// <summary>
    /// При переопределении в производном классе извлекает ключ из указанного
    /// элемента.
    /// </summary>
    /// <param name="item">
    /// Элемент, из которого извлекается ключ.
    /// </param>
    /// <returns>
    /// Ключ для указанного элемента.
    /// </returns>
    protected override string GetKeyForItem(CodeVarCollection item)
    {
      // Collections are keyed by Name, so a null Name cannot be used as a key; InsertItem and
      // SetItem reject it first.
      return item.Name;
    }


    /// <summary>
    /// Вставляет элемент в указанный индекс коллекции.
    /// </summary>
    /// <param name="index">Нулевой индекс, с которого начинается вставка элемента <paramref name="item"/>.</param>
    /// <param name="item">Вставляемый объект.</param>
    protected override void InsertItem(int index, CodeVarCollection item)
    {
      if (item == null) throw new ArgumentNullException("item");
      if (item.Name == null) throw new ArgumentException("Невозможно добавить объект CodeVarCollection с неустановленным свойством Name.", "item");
      // Contains(item) here is the item overload, so it finds the same instance and also any
      // collection equal by KeyedCollection rules.
      if (Contains(item)) throw new ArgumentException("Невозможно добавить объект CodeVarCollection, который уже содержится в коллекции CodeVarCollections.", "item");
      base.InsertItem(index, item);
    }


    /// <summary>
    /// Задает элемент в указанном индексе намеченной коллекции.
    /// </summary>
    /// <param name="index">Нулевой индекс, указывающий задаваемый элемент.</param>
    /// <param name="item">Заменяемый объект.</param>
    protected override void SetItem(int index, CodeVarCollection item)
    {
      if (item == null) throw new ArgumentNullException("item");
      // Проверку выполняем в том случае, если присваивается не та же коллекция,
      // что уже была присвоена — иначе не получится выполнить, например,
      // collections[0] = collections[0].
      if (item != this[index])
      {
        if (item.Name == null) throw new ArgumentException("Невозможно установить объект CodeVarCollection с неустановленным свойством Name.", "item");
        if (Contains(item)) throw new ArgumentException("Невозможно установить объект CodeVarCollection, который уже содержится в коллекции CodeVarCollections.", "item");
      }
      base.SetItem(index, item);
    }
  }
}
