using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о проблемах в элементах коллекции сущностей,
    /// включающую тип изменений и данные объекта элемента коллекции.
    /// </summary>
    [Serializable]
    public sealed class VerificationCollectionItemInfoItem: VerificationInfoItem
    {

        /// <summary>
        /// Возвращает тип изменений в элементе коллекции сущностей, 
        /// в котором была обнаружена проблема.
        /// </summary>
        public VerificationChangesType ItemChangesType
        {
            get { return itemChangesType; }
        }

        /// <summary>
        /// The data of the collection element in which the problem was found.
        /// </summary>
        public ModelObjectData ItemObjectData
        {
            get { return itemObjectData; }
        }



        /// <summary>
        /// Инициализирует новый экземпляр по типу изменений и данным элемента коллекции.
        /// </summary>
        /// <param name="itemChangesType">Тип изменений в элементе коллекции.</param>
        /// <param name="itemObjectData">Данные объекта элемента коллекции.</param>
        /// <param name="objectData">Данные объекта, которому принадлежит коллекция.</param>
        /// <param name="reason">Обоснование причины проблемы.</param>
        public VerificationCollectionItemInfoItem(VerificationChangesType itemChangesType, ModelObjectData itemObjectData,
                                                  ModelObjectData objectData = null, string reason = null)
            : base(GetMessage(itemChangesType, itemObjectData), objectData, reason)
        {
            this.itemChangesType = itemChangesType;
            this.itemObjectData = itemObjectData;
        }



        /// <summary>
        /// Builds the message from the change type and the element's data.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(VerificationChangesType itemChangesType,
                                        ModelObjectData itemObjectData)
        {
            Contract.Requires<ArgumentNullException>(itemObjectData != null);

            // Only critical and non-critical changes produce a message; any other value throws.
            switch (itemChangesType)
            {
                case VerificationChangesType.CriticalChanges:
                    return String.Format("Элемент коллекции {0} содержит ошибки.", itemObjectData);
                case VerificationChangesType.NonCriticalChanges:
                    return String.Format("Элемент коллекции {0} содержит предупреждения.", itemObjectData);
            }
            throw new ArgumentOutOfRangeException("itemChangesType");
        }



        private readonly VerificationChangesType itemChangesType;
        private readonly ModelObjectData itemObjectData;
    }
}
