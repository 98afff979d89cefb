/*
 * A sealed window view model that only passes its content to the base.
 */
namespace SelreNor.Raise.Presentation.ViewModel
{
	public sealed class DefaultWindowViewModel
		: WindowViewModel
	{
		public DefaultWindowViewModel(ViewModelBase content)
			: base(content)
		{
		}
	}
}
