using System;
using Ralsavel.Shell.Metadata;
using Ralsavel.Shell.Strategics;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Определяет объект метода сравнения, который может использоваться для сортировки объектов <see cref="Knowledge"/> с учетом приоритетов, определяемых соответствующей информацией о приоритетах <see cref="PriorityRuleInfo"/>.<para/>
    /// Сравнение производится с учетом особенностей <see cref="Editable.Value"/>, <see cref="Knowledge.Confidence"/>, <see cref="Knowledge.FindMode"/>.
    /// </summary>
    /// <typeparam name="T">Тип объектов, к которым можно применять метод сравнения данного типа.</typeparam>
    public sealed class KnowledgePriorityComparer<T> : MetadataPriorityComparer<T> where T : Knowledge
    {
        /// <summary>
        /// Возвращает новый экземпляр метода сравнения KnowledgePriorityComparer.
        /// </summary>
        /// <param name="metadataName">Определяет имя спецификации по метаданным, содержащее значение приоритета, которое должно быть установлено для метаправила.</param>
        public KnowledgePriorityComparer(String metadataName)
            : base(new KnowledgeValueExtractor<T>(metadataName))
        {
        }
    }
}
