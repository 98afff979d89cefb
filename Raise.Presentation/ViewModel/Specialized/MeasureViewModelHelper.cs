using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.ObjectModel;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Provides singletons to access the contextual information about
    /// the objects modelled within the application in a generic way.
    /// </summary>
    public static class MeasureViewModelHelper {
        /// <summary>
        /// Gets the singleton provider of view model providers for distance measures.
        /// </summary>
        /// <returns>
        /// The singleton provider of view model providers for distance measures.
        /// </returns>
        public static IDoubleMeasureViewModelFactory<IDistanceMeasure> DistanceMeasures {
            get {
                // The result is never null, as long as the Singleton instance exists.
                System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<IDoubleMeasureViewModelFactory<IDistanceMeasure>>() != null);
                // One shared factory per measure type; every caller of this property gets the same
                // object.
                var result = Singleton<DoubleMeasureViewModelFactory<IDistanceMeasure>>.Instance;
                return result;
            }
        }

        /// <summary>
        /// Gets the singleton provider of view model providers for time measures.
        /// </summary>
        /// <returns>
        /// The singleton provider of view model providers for time measures.
        /// </returns>
        public static IDoubleMeasureViewModelFactory<ITimeMeasure> TimeMeasures {
            get {
                System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<IDoubleMeasureViewModelFactory<ITimeMeasure>>() != null);
                var result = Singleton<DoubleMeasureViewModelFactory<ITimeMeasure>>.Instance;
                return result;
            }
        }

        /// <summary>
        /// Gets the singleton provider of view model providers for angle measures.
        /// </summary>
        /// <returns>
        /// The singleton provider of view model providers for angle measures.
        /// </returns>
        public static IDoubleMeasureViewModelFactory<IAngleMeasure> AngleMeasures {
            get {
                System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<IDoubleMeasureViewModelFactory<IAngleMeasure>>() != null);
                var result = Singleton<DoubleMeasureViewModelFactory<IAngleMeasure>>.Instance;
                return result;
            }
        }

        /// <summary>
        /// Updates the measurement-related singletons to be compliant
        /// with the latest changes in the application's behavior.
        /// </summary>
        public static void UpdateLocalization() {
            // Each of the three shared factories is refreshed in turn; any factory created outside
            // these singletons is not touched.
            DistanceMeasures.UpdateLocalization();
            TimeMeasures.UpdateLocalization();
            AngleMeasures.UpdateLocalization();
        }

        /// <summary>
        /// Converts a measure to an appropriate view model.
        /// </summary>
        /// <typeparam name="T">The type of the measure.</typeparam>
        /// <param name="measure">The measure to convert.</param>
        /// <param name="viewModelFactory">The view model factory to
        /// use to create the view model.</param>
        /// <returns>
        /// A result of converting the specified measure to a view model.
        /// </returns>
        public static DoubleMeasureViewModel<T> ToViewModel<T>(this T measure, IDoubleMeasureViewModelFactory<T> viewModelFactory) where T : Raise.ObjectModel.IMeasure<double> {
            // The null checks run before the Ensures line, which is why no EndContractBlock call
            // appears here.
            if (measure == null)
                throw new ArgumentNullException("measure");
            if (viewModelFactory == null)
                throw new ArgumentNullException("viewModelFactory");
            // Promises the caller a non-null view model, so the factory must never return null.
            System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<DoubleMeasureViewModel<T>>() != null);

            // A new view model is made on each call; two calls for one measure give two separate
            // objects.
            var result = viewModelFactory.CreateViewModel(measure);
            return result;
        }

        /// <summary>
        /// Converts a measure to an appropriate view model.
        /// </summary>
        /// <param name="measure">The measure to convert.</param>
        /// <returns>
        /// A result of converting the specified measure to a view model.
        /// </returns>
        public static DoubleMeasureViewModel<IDistanceMeasure> ToViewModel(this IDistanceMeasure measure) {
            // Checked again by the generic overload, which throws ArgumentNullException when the
            // contract checks are not in force.
            System.Diagnostics.Contracts.Contract.Requires(measure != null);

            // Uses the shared distance factory, so its localization follows UpdateLocalization.
            var result = measure.ToViewModel(DistanceMeasures);
            return result;
        }

        /// <summary>
        /// Converts a measure to an appropriate view model.
        /// </summary>
        /// <param name="measure">The measure to convert.</param>
        /// <returns>
        /// A result of converting the specified measure to a view model.
        /// </returns>
        public static DoubleMeasureViewModel<ITimeMeasure> ToViewModel(this ITimeMeasure measure) {
            System.Diagnostics.Contracts.Contract.Requires(measure != null);

            // Uses the shared time factory.
            var result = measure.ToViewModel(TimeMeasures);
            return result;
        }

        /// <summary>
        /// Converts a measure to an appropriate view model.
        /// </summary>
        /// <param name="measure">The measure to convert.</param>
        /// <returns>
        /// A result of converting the specified measure to a view model.
        /// </returns>
        public static DoubleMeasureViewModel<IAngleMeasure> ToViewModel(this IAngleMeasure measure) {
            System.Diagnostics.Contracts.Contract.Requires(measure != null);

            // Uses the shared angle factory.
            var result = measure.ToViewModel(AngleMeasures);
            return result;
        }

        /// <summary>
        /// Converts a set of measures to an appropriate view models.
        /// </summary>
        /// <typeparam name="T">The type of the measure.</typeparam>
        /// <param name="measures">The measures to convert.</param>
        /// <param name="viewModelFactory">The view model factory to
        /// use to create the view model.</param>
        /// <returns>
        /// A result of converting the specified measures to view models.
        /// </returns>
        public static IEnumerable<DoubleMeasureViewModel<T>> ToViewModels<T>(this IEnumerable<T> measures, IDoubleMeasureViewModelFactory<T> viewModelFactory) where T : Raise.ObjectModel.IMeasure<double> {
            // Only the arguments are checked at once; null items inside the sequence are not
            // checked until it is enumerated.
            if (measures == null)
                throw new ArgumentNullException("measures");
            if (viewModelFactory == null)
                throw new ArgumentNullException("viewModelFactory");
            System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<IEnumerable<DoubleMeasureViewModel<T>>>() != null);

            // Lazy: nothing is created until enumeration, and each enumeration makes new view
            // models, so callers that need stable objects should materialize the result once. An
            // empty input gives an empty result.
            var result = measures.Select(measure => viewModelFactory.CreateViewModel(measure));
            return result;
        }

        /// <summary>
        /// Converts a set of measures to an appropriate view models.
        /// </summary>
        /// <param name="measures">The measures to convert.</param>
        /// <returns>
        /// A result of converting the specified measures to view models.
        /// </returns>
        public static IEnumerable<DoubleMeasureViewModel<IDistanceMeasure>> ToViewModels(this IEnumerable<IDistanceMeasure> measures) {
            // Passes the measures on to the generic overload with the shared distance factory.
            System.Diagnostics.Contracts.Contract.Requires(measures != null);
            System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<IEnumerable<DoubleMeasureViewModel<IDistanceMeasure>>>() != null);

            var result = measures.ToViewModels(DistanceMeasures);
            return result;
        }

        /// <summary>
        /// Converts a set of measures to an appropriate view models.
        /// </summary>
        /// <param name="measures">The measures to convert.</param>
        /// <returns>
        /// A result of converting the specified measures to view models.
        /// </returns>
        public static IEnumerable<DoubleMeasureViewModel<ITimeMeasure>> ToViewModels(this IEnumerable<ITimeMeasure> measures) {
            System.Diagnostics.Contracts.Contract.Requires(measures != null);
            System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<IEnumerable<DoubleMeasureViewModel<ITimeMeasure>>>() != null);

            var result = measures.ToViewModels(TimeMeasures);
            return result;
        }

        /// <summary>
        /// Converts a set of measures to an appropriate view models.
        /// </summary>
        /// <param name="measures">The measures to convert.</param>
        /// <returns>
        /// A result of converting the specified measures to view models.
        /// </returns>
        public static IEnumerable<DoubleMeasureViewModel<IAngleMeasure>> ToViewModels(this IEnumerable<IAngleMeasure> measures) {
            System.Diagnostics.Contracts.Contract.Requires(measures != null);
            System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<IEnumerable<DoubleMeasureViewModel<IAngleMeasure>>>() != null);

            var result = measures.ToViewModels(AngleMeasures);
            return result;
        }
    }
}
