using System;
using Ralsavel.Globalization;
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
        /// Builds the message from the change type and the element's data.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(VerificationChangesType itemChangesType,
                                        ModelObjectData itemObjectData)
        {
            return default(string);
        }



        private readonly VerificationChangesType itemChangesType;
        private readonly ModelObjectData itemObjectData;
    }
}
