using System;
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
        /// This is overridden so that every inserted result goes through this collection's own
        /// handling.
        /// </summary>
        protected override void InsertItem(int index, VerificationResultItem item)
        {
        }


    }
}
