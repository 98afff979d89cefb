using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.Core.Compilers
{
    /// <summary>
    /// Параметры вызова действия компилятора сборок.
    /// </summary>
    public sealed class AssemblyCompilerInvokeParameters : MarshalByRefObject, IEnumerable<object>, IDictionary<string, object>, ICloneable
    {
        /// <summary>
        /// Named parameters are stored in this dictionary.
        /// </summary>
        Dictionary<string, object> items;
        /// <summary>
        /// This field holds the same dictionary viewed as a collection of key-value pairs, which
        /// the explicit ICollection members use.
        /// </summary>
        ICollection<KeyValuePair<string, object>> itemsCollectionInterface;


        /// <summary>
        /// Инициализирует новый пустой экземпляр параметров.
        /// </summary>
        public AssemblyCompilerInvokeParameters()
        {
            items = new Dictionary<string, object>();
            itemsCollectionInterface = items;
        }


        /// <summary>
        /// Инициализирует новый экземпляр копией заданных параметров (в том числе из другого домена приложения).
        /// </summary>
        /// <param name="parameters">Копируемые параметры.</param>
        public AssemblyCompilerInvokeParameters(AssemblyCompilerInvokeParameters parameters) : this()
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }
            foreach (var item in parameters)
            {
                items.Add(item.Key, item.Value);
            }
            CopyToExecutingAppDomain = parameters.CopyToExecutingAppDomain;
            CopyResultsToAppDomain = parameters.CopyResultsToAppDomain;
        }


        /// <summary>
        /// Возвращает или задает значение, указывающее, копировать ли параметры в выполняющий домен приложения.
        /// </summary>
        public bool CopyToExecutingAppDomain { get; set; }


        /// <summary>
        /// Возвращает или задает значение, указывающее, копировать ли результаты в домен приложения.
        /// </summary>
        public bool CopyResultsToAppDomain { get; set; }


        /// <summary>
        /// Возвращает количество параметров.
        /// </summary>
        public int Count { get { return items.Count; } }


        /// <summary>
        /// Возвращает значение, указывающее, доступна ли коллекция только для чтения.
        /// </summary>
        public bool IsReadOnly { get { return itemsCollectionInterface.IsReadOnly; } }


        /// <summary>
        /// Возвращает имена параметров.
        /// </summary>
        public ICollection<string> Keys { get { return items.Keys; } }


        /// <summary>
        /// Возвращает значения параметров.
        /// </summary>
        public ICollection<object> Values { get { return items.Values; } }


        /// <summary>
        /// Возвращает или задает значение параметра по имени.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        public object this[string key]
        {
            get { return items[key]; }
            set { items[key] = value; }
        }


        /// <summary>
        /// Удаляет все параметры.
        /// </summary>
        public void Clear()
        {
            items.Clear();
        }


        /// <summary>
        /// Определяет, содержится ли значение среди параметров.
        /// </summary>
        /// <param name="item">Значение.</param>
        /// <returns><see langword="true" />, если содержится, иначе - <see langword="false" />.</returns>
        public bool Contains(object item)
        {
            // This method tests for a value, not a key; use ContainsKey to test for a name.
            return items.ContainsValue(item);
        }


        /// <summary>
        /// Копирует значения параметров в массив.
        /// </summary>
        /// <param name="array">Массив.</param>
        /// <param name="arrayIndex">Начальный индекс в массиве.</param>
        public void CopyTo(object[] array, int arrayIndex)
        {
            items.Values.CopyTo(array, arrayIndex);
        }


        /// <summary>
        /// Удаляет параметр по значению.
        /// </summary>
        /// <param name="item">Значение.</param>
        /// <returns><see langword="true" />, если параметр удален, иначе - <see langword="false" />.</returns>
        public bool RemoveByValue(object item)
        {
            // This method removes by value, unlike Remove, which removes by name.
            foreach (var pair in items)
            {
                if (Equals(pair.Value, item))
                {
                    return items.Remove(pair.Key);
                }
            }
            return false;
        }


        /// <summary>
        /// Добавляет параметр.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        /// <param name="value">Значение параметра.</param>
        public void Add(string key, object value)
        {
            items.Add(key, value);
        }


        /// <summary>
        /// Определяет, содержится ли параметр с заданным именем.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        /// <returns><see langword="true" />, если содержится, иначе - <see langword="false" />.</returns>
        public bool ContainsKey(string key)
        {
            return items.ContainsKey(key);
        }


        /// <summary>
        /// Удаляет параметр по имени.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        /// <returns><see langword="true" />, если параметр удален, иначе - <see langword="false" />.</returns>
        public bool Remove(string key)
        {
            return items.Remove(key);
        }


        /// <summary>
        /// Получает значение параметра по имени.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        /// <param name="value">Значение параметра.</param>
        /// <returns><see langword="true" />, если параметр найден, иначе - <see langword="false" />.</returns>
        public bool TryGetValue(string key, out object value)
        {
            // The out parameter is always assigned, even when no parameter is found.
            return items.TryGetValue(key, out value);
        }


        /// <summary>
        /// Возвращает перечислитель параметров.
        /// </summary>
        /// <returns>Объект-перечислитель.</returns>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return items.GetEnumerator();
        }


        /// <summary>
        /// Enumerating through IEnumerable&lt;object&gt; is a separate path from the key-value pair
        /// enumerator.
        /// </summary>
        IEnumerator<object> IEnumerable<object>.GetEnumerator()
        {
            return items.Values.GetEnumerator();
        }


        /// <summary>
        /// The non-generic enumerator is implemented explicitly.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        /// <summary>
        /// The pair-based collection members are explicit, so callers use the key-and-value Add.
        /// </summary>
        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item)
        {
            itemsCollectionInterface.Add(item);
        }


        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item)
        {
            return itemsCollectionInterface.Contains(item);
        }


        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            itemsCollectionInterface.CopyTo(array, arrayIndex);
        }


        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item)
        {
            return itemsCollectionInterface.Remove(item);
        }


        /// <summary>
        /// Создает копию параметров.
        /// </summary>
        /// <returns>Копия параметров.</returns>
        public object Clone()
        {
            return new AssemblyCompilerInvokeParameters(this);
        }
    }
}
