/*
 * Declares a localizable factory that wraps a double-valued measure in a matching
 * DoubleMeasureViewModel.
 */
using SelreNor.Raise.Presentation.Localization;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public interface IDoubleMeasureViewModelFactory<TMeasure> : ILocalizable
        where TMeasure : IMeasure<double>
    {
        DoubleMeasureViewModel<TMeasure> CreateViewModel(TMeasure measure);
    }
}
