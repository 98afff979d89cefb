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
        public int Count { get { return default(int); } }


        /// <summary>
        /// Возвращает значение, указывающее, доступна ли коллекция только для чтения.
        /// </summary>
        public bool IsReadOnly { get { return default(bool); } }


        /// <summary>
        /// Возвращает имена параметров.
        /// </summary>
        public ICollection<string> Keys { get { return default(ICollection<string>); } }


        /// <summary>
        /// Возвращает значения параметров.
        /// </summary>
        public ICollection<object> Values { get { return default(ICollection<object>); } }


        /// <summary>
        /// Возвращает или задает значение параметра по имени.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        public object this[string key]
        {
            // This getter returns the default value, so lookups by key yield null.
            get { return default(object); }
            // This setter is empty, so assigned values are not stored.
            set { }
        }


        /// <summary>
        /// Удаляет все параметры.
        /// </summary>
        public void Clear()
        {
        }


        /// <summary>
        /// Определяет, содержится ли значение среди параметров.
        /// </summary>
        /// <param name="item">Значение.</param>
        /// <returns><see langword="true" />, если содержится, иначе - <see langword="false" />.</returns>
        public bool Contains(object item)
        {
            // This method tests for a value, not a key; use ContainsKey to test for a name.
            return default(bool);
        }


        /// <summary>
        /// Копирует значения параметров в массив.
        /// </summary>
        /// <param name="array">Массив.</param>
        /// <param name="arrayIndex">Начальный индекс в массиве.</param>
        public void CopyTo(object[] array, int arrayIndex)
        {
        }


        /// <summary>
        /// Удаляет параметр по значению.
        /// </summary>
        /// <param name="item">Значение.</param>
        /// <returns><see langword="true" />, если параметр удален, иначе - <see langword="false" />.</returns>
        public bool RemoveByValue(object item)
        {
            // This method removes by value, unlike Remove, which removes by name.
            return default(bool);
        }


        /// <summary>
        /// Добавляет параметр.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        /// <param name="value">Значение параметра.</param>
        public void Add(string key, object value)
        {
        }


        /// <summary>
        /// Определяет, содержится ли параметр с заданным именем.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        /// <returns><see langword="true" />, если содержится, иначе - <see langword="false" />.</returns>
        public bool ContainsKey(string key)
        {
            return default(bool);
        }


        /// <summary>
        /// Удаляет параметр по имени.
        /// </summary>
        /// <param name="key">Имя параметра.</param>
        /// <returns><see langword="true" />, если параметр удален, иначе - <see langword="false" />.</returns>
        public bool Remove(string key)
        {
            return default(bool);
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
            value = default(object);
            return default(bool);
        }


        /// <summary>
        /// Возвращает перечислитель параметров.
        /// </summary>
        /// <returns>Объект-перечислитель.</returns>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return default(IEnumerator<KeyValuePair<string, object>>);
        }


        /// <summary>
        /// Enumerating through IEnumerable&lt;object&gt; is a separate path from the key-value pair
        /// enumerator.
        /// </summary>
        IEnumerator<object> IEnumerable<object>.GetEnumerator()
        {
            return default(IEnumerator<object>);
        }


        /// <summary>
        /// The non-generic enumerator is implemented explicitly.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(IEnumerator);
        }


        /// <summary>
        /// The pair-based collection members are explicit, so callers use the key-and-value Add.
        /// </summary>
        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item)
        {
        }


        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item)
        {
            return default(bool);
        }


        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
        }


        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item)
        {
            return default(bool);
        }


        /// <summary>
        /// Создает копию параметров.
        /// </summary>
        /// <returns>Копия параметров.</returns>
        public object Clone()
        {
            // This body returns the default value, so Clone yields null.
            return default(object);
        }
    }
}
