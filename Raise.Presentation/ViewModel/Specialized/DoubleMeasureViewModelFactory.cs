/*
 * A single shared factory per measure type that hands out view models through a collection that
 * either creates them or reuses existing ones. Creation and the localization refresh both lock
 * that collection, so they never run over it at the same time.
 */
using Ralsavel.ObjectModel;
using Raise.Measures;
using Raise.ObjectModel;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized
{
	internal sealed class DoubleMeasureViewModelFactory<TMeasure>
		: Singleton<DoubleMeasureViewModelFactory<TMeasure>>, IDoubleMeasureViewModelFactory<TMeasure>, ILocalizable
		where TMeasure : IMeasure<double>
	{
		private readonly DoubleMeasureViewModelCollection<TMeasure> items =
			new DoubleMeasureViewModelCollection<TMeasure>();



		private DoubleMeasureViewModelFactory()
		{
		}



		public DoubleMeasureViewModel<TMeasure> CreateViewModel(TMeasure measure)
		{
			lock (this.items)
			{
				return this.items.CreateOrGet(measure);
			}
		}

		public void UpdateLocalization()
		{
			lock (this.items)
			{
				this.items.UpdateLocalization();
			}
		}
	}
}
