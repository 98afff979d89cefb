/*
 * Extension methods that wrap a distance, time or angle measure in a DoubleMeasureViewModel of the
 * matching type parameter; each overload requires a non-null measure. UpdateLocalization takes no
 * arguments and returns nothing.
 */
using System.Diagnostics.Contracts;
using Raise.Measures;
using Raise.ObjectModel;
using Raise.ObjectModel.Localization;
using Raise.Presentation;

namespace Raise.Presentation.ViewModel.Specialized
{
    public static class MeasureViewModelHelper
    {
        public static void UpdateLocalization()
        {
        }

        /// <summary>
        /// Called as measure.ToViewModel(). The overload is chosen by the static type of the
        /// measure at the call site.
        /// </summary>
        public static DoubleMeasureViewModel<IDistanceMeasure> ToViewModel(this IDistanceMeasure measure)
        {
            Contract.Requires(measure != null);

            return default(DoubleMeasureViewModel<IDistanceMeasure>);
        }

        public static DoubleMeasureViewModel<ITimeMeasure> ToViewModel(this ITimeMeasure measure)
        {
            Contract.Requires(measure != null);

            return default(DoubleMeasureViewModel<ITimeMeasure>);
        }

        public static DoubleMeasureViewModel<IAngleMeasure> ToViewModel(this IAngleMeasure measure)
        {
            Contract.Requires(measure != null);

            return default(DoubleMeasureViewModel<IAngleMeasure>);
        }
    }
}
