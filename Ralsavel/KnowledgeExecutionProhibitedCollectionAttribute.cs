using System;



namespace Ralsavel
{
    /// <summary>
    /// Указывает, что методы, изменяющие состав коллекции и располагающиеся в ее классе (от которого выведенному классу необходимо запретить выполнение) непосредственно, недоступны для вызова из выполняемых триггеров.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class KnowledgeExecutionProhibitedCollectionAttribute : KnowledgeExecutionProhibitedMembersAttribute
    {
        /// <summary>
        /// This list covers the List&lt;T&gt;-style mutators. Reverse, Sort and TrimExcess are
        /// included, although they reorder or resize without changing which items are held.
        /// </summary>
        public KnowledgeExecutionProhibitedCollectionAttribute()
            : base(
                "Add", "AddRange", "Insert", "InsertRange", "Clear", "Remove", "RemoveAll", "RemoveAt", "RemoveRange", "Reverse", "Sort", "TrimExcess"
           )
        {
        }
    }
}
