/*
 * Event arguments carrying one localization language, checked non-null in the constructor and held
 * unchanged, so handlers can read Language without a null check.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Presentation.Localization;

namespace RaiseHardwareTest.ViewModel
{
    internal sealed class LocalizationLanguageEventArgs : EventArgs
    {
        private readonly LocalizationLanguage language;


        public LocalizationLanguageEventArgs(LocalizationLanguage language)
        {
            Contract.Requires(language != null);

            this.language = language;
        }


        /// <summary>
        /// Code Contracts checks this invariant after public members run, backing the getter's
        /// non-null guarantee.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.language != null);
        }


        public LocalizationLanguage Language
        {
            get
            {
                Contract.Ensures(Contract.Result<LocalizationLanguage>() != null);

                return this.language;
            }
        }
    }
}
