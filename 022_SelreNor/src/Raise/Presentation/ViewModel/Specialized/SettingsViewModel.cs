using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.ObjectModel;
using Raise.Hardware;
using Raise.Measures;
using Raise.Presentation.Names;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Provides a view model for manipulating the robot hardware options.
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public class SettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets the value of a distance-like robot options setting.
        /// </summary>
        /// <param name="getDistanceFunc">The <see cref="Func{T,TResult}"/> to get the distance.</param>
        /// <returns>The distance value expressed in the current measure.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="getDistanceFunc"/> is <see langword="null"/>.
        /// </exception>
        /// <remarks>
        /// See also <see cref="GetTimeValue"/> for a similar operation. To set a distance value to the robot options, assign it
        /// to a <see cref="SettingViewModel.UntypedValue"/> of an arbitrary <see cref="InputControls"/> element.
        /// </remarks>
        public double GetDistanceValue(Func<IRobotHardwareOptions, Distance> getDistanceFunc)
            {
            // The null check runs before the options are touched, so a missing selector is
            // reported as an argument error and not as a failure inside the delegate.
            if (getDistanceFunc == null)
                {
                throw new ArgumentNullException("getDistanceFunc");
                }

            // The delegate only selects which setting to read; the conversion into the user's
            // chosen unit happens here, so the same getter serves any distance setting regardless
            // of display unit.
            return getDistanceFunc(this.options).Get(this.UsingMeasures.DistanceMeasure);
            }

        /// <summary>
        /// Gets the value of a time-like robot options setting.
        /// </summary>
        /// <param name="getTimeFunc">The <see cref="Func{T,TResult}"/> to get the time.</param>
        /// <returns>The time value expressed in the current measure.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="getTimeFunc"/> is <see langword="null"/>.
        /// </exception>
        /// <remarks>
        /// See also <see cref="GetDistanceValue"/> for a similar operation. To set a time value to the robot options, assign it
        /// to a <see cref="SettingViewModel.UntypedValue"/> of an arbitrary <see cref="InputControls"/> element.
        /// </remarks>
        public double GetTimeValue(Func<IRobotHardwareOptions, Time> getTimeFunc)
            {
            // The null check runs before the options are touched, so a missing selector is
            // reported as an argument error.
            if (getTimeFunc == null)
                {
                throw new ArgumentNullException("getTimeFunc");
                }

            // Same pattern as the distance getter, converted with the time measure currently
            // selected for display.
            return getTimeFunc(this.options).Get(this.UsingMeasures.TimeMeasure);
            }


        /// <summary>
        /// Gets or sets the input controls.
        /// The getter of this property returns a non-<see langword="null"/> value, although the setter accepts <see langword="null"/>.
        /// </summary>
        /// <value>The input controls.</value>
        /// <remarks>
        /// To prevent cycling assignments, this property must not be ever assigned to a <see langword="null"/> value.
        /// Use <see cref="ViewModelBase.GetNotNullProperty{T}"/> instead in the getter to be sure that a non-<see langword="null"/> value
        /// is also returned if the <see cref="ViewModelBase"/> class is changed.
        /// </remarks>
        public ObservableCollection<SettingViewModel> InputControls
            {
            get
                {
                // The helper returns a non-null collection even when the backing field is null,
                // which is why the setter can accept null without the getter ever yielding it.
                ObservableCollection<SettingViewModel> result = this.GetNotNullProperty(ref this.inputControls, SettingsViewModel.propInputControls);
                // Code Contracts gathers Ensures calls to the method start when it rewrites the
                // code, so this postcondition holds even though it is written after the
                // assignment.
                Contract.Ensures(Contract.Result<ObservableCollection<SettingViewModel>>() != null); // Don't allow null being returned if ViewModelBase class is changed

                return result;
                }
            set
                {
                // SetProperty owns change notification for this property, so bindings see the new
                // collection without extra calls here.
                this.SetProperty(ref this.inputControls, value, SettingsViewModel.propInputControls);
                }
            }

        /// <summary>
        /// Gets or sets the robot hardware options.
        /// This property never returns <see langword="null"/>.
        /// </summary>
        /// <value>The robot hardware options.</value>
        /// <exception cref="ArgumentNullException">
        /// If the setter is executed, <paramref name="value"/> is <see langword="null"/>.
        /// </exception>
        public RobotHardwareOptions Options
            {
            get
                {
                RobotHardwareOptions result = this.options;
                Contract.Ensures(Contract.Result<RobotHardwareOptions>() != null);

                return result;
                }
            set
                {
                // Null options would break every conversion getter and the object invariant, so
                // null is rejected before anything changes.
                if (value == null)
                    {
                    throw new ArgumentNullException("Options");
                    }

                // Reference comparison skips the refresh when the same object is assigned again;
                // an equal but distinct object still counts as a change.
                if (!ReferenceEquals(this.options, value))
                    {
                    // The field must be replaced before the controls are invalidated, because they
                    // re-read their values through this view model.
                    this.options = value;
                    // Every input control is told to drop its cached value so it shows the values
                    // of the new options.
                    foreach (SettingViewModel inputControl in this.InputControls)
                        {
                        inputControl.InvalidateValue();
                        }
                    }
                }
            }

        /// <summary>
        /// Gets the measure values used to convert the <see cref="Options"/> values.
        /// </summary>
        /// <value>The using measures.</value>
        public ISettingMeasures UsingMeasures
            {
            get
                {
                ISettingMeasures result = this.usingMeasures;
                Contract.Ensures(Contract.Result<ISettingMeasures>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether all values are valid.
        /// </summary>
        /// <seealso cref="SettingViewModel.IsValid"/>
        public bool IsValid
            {
            get
                {
                // An empty set of controls counts as valid, so a view with no inputs never blocks
                // confirmation.
                bool result = this.InputControls == null || this.InputControls.Count == 0 || this.InputControls.All(vm => vm.IsValid);

                return result;
                }
            }

        /// <summary>
        /// Gets the COM port measure text.
        /// </summary>
        /// <value>The COM port measure text.</value>
        /// <returns>A <see cref="string"/> representing the measure of the serial port speed.</returns>
        public string ComPortMeasureText
            {
            get
                {
                string result = null;

                return result;
                }
            }

        /// <summary>
        /// Gets a friendly not-empty measure text.
        /// </summary>
        /// <value>Some <see langword="string" />.</value>
        public string TachoMeasureText
            {
            get
                {
                string result = this.tachoMeasureText;

                return result;
                }
            }

        /// <summary>
        /// The invariant method lets the contract checker assume options and measures are never
        /// null after construction.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant()
            {
            // Both getters and the Options setter rely on this field being non-null.
            Contract.Invariant(this.options != null);
            Contract.Invariant(this.usingMeasures != null);
            }


        /// <summary>
        /// Name of <see cref="InputControls"/> property.
        /// </summary>
        private const string propInputControls = "InputControls";

        /// <summary>
        /// Field of <see cref="InputControls"/> property.
        /// </summary>
        private ObservableCollection<SettingViewModel> inputControls;

        /// <summary>
        /// Field of <see cref="Options"/> property.
        /// </summary>
        private RobotHardwareOptions options;

        /// <summary>
        /// Field of <see cref="UsingMeasures"/> property. This is a read-only field.
        /// </summary>
        private readonly ISettingMeasures usingMeasures;

        /// <summary>
        /// Field of <see cref="TachoMeasureText"/> property. This is a read-only field.
        /// </summary>
        private readonly string tachoMeasureText;
        }
}
