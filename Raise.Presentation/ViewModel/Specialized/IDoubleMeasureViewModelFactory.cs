/*
 * Contract for factories that wrap a measure of double values in a view model and can refresh
 * their own localization.
 */
using System.Diagnostics.Contracts;
using Raise.Presentation.Localization;
using Raise.ObjectModel;

namespace Raise.Presentation.ViewModel.Specialized
{
  public interface IDoubleMeasureViewModelFactory<TMeasure> : ILocalizable where TMeasure : IMeasure<double>
  {
    DoubleMeasureViewModel<TMeasure> CreateViewModel(TMeasure measure);
  }
}
