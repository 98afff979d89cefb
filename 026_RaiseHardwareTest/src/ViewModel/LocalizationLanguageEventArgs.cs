using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Raise.Presentation.Localization;

namespace RaiseHardwareTest.ViewModel {
	/// <summary>
	/// Contains information about <see cref="LocalizationLanguage">localization language</see>, which was changed.
	/// </summary>
	internal sealed class LocalizationLanguageEventArgs : EventArgs {
		#region Fields

		/// <summary>
		/// Never null, as required by the constructor and the invariant.
		/// </summary>
		private readonly LocalizationLanguage language;

		[ContractInvariantMethod]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
			Justification = "Required for code contracts.")]
		private void ObjectInvariant() {
			Contract.Invariant(this.language != null);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizationLanguageEventArgs"/> class.
		/// </summary>
		/// <param name="language">
		/// The <see cref="LocalizationLanguage">localization language</see>, which this event information will be associated with.
		/// </param>
		public LocalizationLanguageEventArgs(LocalizationLanguage language) {
			Contract.Requires(language != null);
		}

		#endregion
	}
}
