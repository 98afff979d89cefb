using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет набор результатов верификации.
    /// </summary>
    [Serializable]
    public sealed class VerificationResultItemCollection: ObjectCollection<VerificationResultItem>
    {

        /// <summary>
        /// Инициализирует новый набор результатов верификации, доступный только для чтения.
        /// </summary>
        /// <param name="items">Результаты верификации.</param>
        internal VerificationResultItemCollection(IEnumerable<VerificationResultItem> items)
            : base(items, true)
        {
        }




        /// <summary>
        /// This is overridden so that every inserted result goes through this collection's own
        /// handling.
        /// </summary>
        protected override void InsertItem(int index, VerificationResultItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            base.InsertItem(index, item);
        }


    }
}
