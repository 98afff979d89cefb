/*
 * Turns distance, time and angle measures into view models through three factory properties, each
 * read from Singleton of a closed factory type. The generic ToViewModel and ToViewModels do the
 * null checks and call the factory's CreateViewModel. The per-type overloads only pick the
 * matching factory, so calling ToViewModel on an IDistanceMeasure uses the distance factory.
 * UpdateLocalization forwards to all three factories.
 */
using System;
using System.Linq;

using Ralsavel.ObjectModel;
using SelreNor.Raise.ObjectModel;
using SelreNor.Raise.Measures;

using SelreNor.Raise.Presentation.Rules;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public static class MeasureViewModelHelper
    {
        public static IDoubleMeasureViewModelFactory<IDistanceMeasure> DistanceMeasures { get { return Singleton<DoubleMeasureViewModelFactory<IDistanceMeasure>>.Instance; } }
        public static IDoubleMeasureViewModelFactory<ITimeMeasure> TimeMeasures { get { return Singleton<DoubleMeasureViewModelFactory<ITimeMeasure>>.Instance; } }
        public static IDoubleMeasureViewModelFactory<IAngleMeasure> AngleMeasures { get { return Singleton<DoubleMeasureViewModelFactory<IAngleMeasure>>.Instance; } }

        public static void UpdateLocalization()
        {
            DistanceMeasures.UpdateLocalization();
            TimeMeasures.UpdateLocalization();
            AngleMeasures.UpdateLocalization();
        }

        /// <summary>
        /// Both arguments are checked before the factory is used, so a null measure throws here
        /// even when the call comes through a type-specific overload.
        /// </summary>
        public static DoubleMeasureViewModel<T> ToViewModel<T>(this T measure, IDoubleMeasureViewModelFactory<T> viewModelFactory) where T : IMeasure<double>
        {
            if( measure == null)
                throw new ArgumentNullException("measure");
            if( viewModelFactory == null)
                throw new ArgumentNullException("viewModelFactory");

            return viewModelFactory.CreateViewModel(measure);
        }

        public static DoubleMeasureViewModel<IDistanceMeasure> ToViewModel(this IDistanceMeasure measure)
        {
            return measure.ToViewModel<IDistanceMeasure>(DistanceMeasures);
        }

        public static DoubleMeasureViewModel<ITimeMeasure> ToViewModel(this ITimeMeasure measure)
        {
            return measure.ToViewModel<ITimeMeasure>(TimeMeasures);
        }

        public static DoubleMeasureViewModel<IAngleMeasure> ToViewModel(this IAngleMeasure measure)
        {
            return measure.ToViewModel<IAngleMeasure>(AngleMeasures);
        }

        /// <summary>
        /// The argument checks run at once because this method is not an iterator. Select is lazy,
        /// though: CreateViewModel runs only as the result is enumerated, and enumerating it twice
        /// calls the factory again for each measure, producing new view models.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<DoubleMeasureViewModel<T>> ToViewModels<T>(this System.Collections.Generic.IEnumerable<T> measures, IDoubleMeasureViewModelFactory<T> viewModelFactory) where T : IMeasure<double>
        {
            if( measures == null)
                throw new ArgumentNullException("measures");
            if( viewModelFactory == null)
                throw new ArgumentNullException("viewModelFactory");

            return measures.Select(measure => { return viewModelFactory.CreateViewModel(measure); });
        }

        /// <summary>
        /// Resolves to the distance factory. The time and angle overloads below differ only in the
        /// factory they pass.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<DoubleMeasureViewModel<IDistanceMeasure>> ToViewModels(this System.Collections.Generic.IEnumerable<IDistanceMeasure> measures)
        {
            return measures.ToViewModels<IDistanceMeasure>(DistanceMeasures);
        }

        public static System.Collections.Generic.IEnumerable<DoubleMeasureViewModel<ITimeMeasure>> ToViewModels(this System.Collections.Generic.IEnumerable<ITimeMeasure> measures)
        {
            return measures.ToViewModels<ITimeMeasure>(TimeMeasures);
        }

        public static System.Collections.Generic.IEnumerable<DoubleMeasureViewModel<IAngleMeasure>> ToViewModels(this System.Collections.Generic.IEnumerable<IAngleMeasure> measures)
        {
            return measures.ToViewModels<IAngleMeasure>(AngleMeasures);
        }
    }
}
