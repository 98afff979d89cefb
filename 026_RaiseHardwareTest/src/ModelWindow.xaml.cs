/*
 * Window hosting a window view model; its private constructor rejects null content.
 */
using System.Diagnostics.Contracts;
using Raise.Presentation.Controls;
using Raise.Presentation.ViewModel;

namespace RaiseHardwareTest {
	public partial class ModelWindow : ModelWindowBase {
		private ModelWindow(WindowViewModel content) {
			Contract.Requires(content != null);
		}
	}
}
