namespace Ralsavel.Shell
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Представляет коллекцию правил.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Эта коллекция представляет знания, в которой имеется набор дополнительных критериев
    /// для помещения совокупного утверждения - совокупного ответа. По умолчанию 
    /// выполняются все находящиеся в ней знания.
    /// </para>
    /// <para>
    /// Рекомендуется поместить знания обработки переменных в системе, которые не подразумевают непосредственную 
    /// обработку ввода или вывода данных в коллекции, или расположить их впереди остальных знаний, чтобы
    /// всегда обрабатывать их до начала обработки ввода и вывода.
    /// </para>
    /// </remarks>
    /// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
    public sealed class RuleCollection : KnowledgeCollection<Rule>
    {
        #region Конструкторы

        /// <summary>
        /// Инициализирует новый экземпляр типа <see cref="RuleCollection"/>.
        /// </summary>
        /// <param name="items">
        /// Коллекция, добавляемая как совокупность знаний. По умолчанию -  <see langword="null"/>  
        /// (аргумент не используется).
        /// </param>
        /// <param name="isReadOnly">
        /// <see langword="true"/>, если коллекция должна сделана, доступной только для чтения, иначе <see langword="false"/>. 
        /// По умолчанию - <see langword="false"/> (допускается редактирование).
        /// </param>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        public RuleCollection(IEnumerable<Rule> items = null, bool isReadOnly = false) : base(items, isReadOnly)
        {

        }

        #endregion

        #region Методы

        /// <summary>
        /// Вызывает метод <see cref="Rule.InitializationStatement"/> на каждом Правиле в коллекции.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">Объект уже был освобождён и больше не доступен для вызова.</exception>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        public void InitializationStatement()
        {
            // The rules are started in the collection's enumeration order. If one rule throws, the
            // rules after it are not started.
            foreach (Rule item in this)
                item.InitializationStatement();
        }

        /// <summary>
        /// Вызывает метод <see cref="Rule.CompletionStatement"/> на каждом Правиле в коллекции в прямом порядке.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">Объект уже был освобождён и больше не доступен для вызова.</exception>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        public void CompletionStatement()
        {
            // Rules finish in the same forward order they started, not in reverse. An exception
            // from one rule leaves the remaining rules unfinished. An empty collection does
            // nothing.
            foreach (Rule item in this)
                item.CompletionStatement();
        }

        #endregion
    }
}
