/*
 * View model for a page of hardware settings. The constructor takes a title, robot hardware
 * options, the measures in use and a tacho measure text. The class exposes SettingViewModel input
 * controls, a validity flag and two unit texts. GetDistanceValue and GetTimeValue take a function
 * that picks a Distance or Time from the options and return a double. Contracts require the
 * options and measures at construction, and the invariant keeps both fields non-null afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Collections.ObjectModel;
using Raise.Measures;
using Raise.Hardware;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized
{
    public class SettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Suppresses CA2214, the warning about calling overridable members in a constructor. An
        /// override reached that way runs before the derived class's constructor body.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SettingsViewModel(
            string title,
            IRobotHardwareOptions options,
            ISettingMeasures usingMeasures,
            string tachoMeasureText)
        {
            // Only options and usingMeasures are checked; title and tachoMeasureText may be null
            // under the contract.
            Contract.Requires<ArgumentNullException>(options != null);
            Contract.Requires<ArgumentNullException>(usingMeasures != null);
        }

        /// <summary>
        /// Contract invariant: options and usingMeasures are non-null whenever a public member
        /// returns.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required for code contracts.")]
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.options != null);
            Contract.Invariant(this.usingMeasures != null);
        }

        #region properties

        /// <summary>
        /// Write-only; nothing on this class reads the collection back out.
        /// </summary>
        public ObservableCollection<SettingViewModel> InputControls
        {
            set
            {
            }
        }

        /// <summary>
        /// The setter accepts the concrete RobotHardwareOptions, while the constructor takes the
        /// IRobotHardwareOptions interface. Its non-null rule keeps the invariant on options.
        /// </summary>
        public RobotHardwareOptions Options
        {
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
            }
        }

        /// <summary>
        /// Name of the InputControls property as a string literal, not nameof.
        /// </summary>
        private const string propInputControls = "InputControls";
        private ObservableCollection<SettingViewModel> inputControls;
        private RobotHardwareOptions options;

        /// <summary>
        /// Readonly, so the non-null value checked in the constructor cannot be replaced later.
        /// </summary>
        private readonly ISettingMeasures usingMeasures;

        public bool IsValid
        {
            get
            {
                return default(bool);
            }
        }

        public string ComPortMeasureText
        {
            get
            {
                return default(string);
            }
        }

        public string TachoMeasureText
        {
            get
            {
                return default(string);
            }
        }

        private readonly string tachoMeasureText;

        #endregion properties

        #region methods

        /// <summary>
        /// getDistanceFunc chooses which Distance to read from the options and must be non-null.
        /// For example, a lambda returning one stored distance.
        /// </summary>
        public double GetDistanceValue(Func<IRobotHardwareOptions, Distance> getDistanceFunc)
        {
            Contract.Requires<ArgumentNullException>(getDistanceFunc != null);

            return default(double);
        }

        /// <summary>
        /// Same pattern for Time: the function chooses which Time to read from the options and must
        /// be non-null.
        /// </summary>
        public double GetTimeValue(Func<IRobotHardwareOptions, Time> getTimeFunc)
        {
            Contract.Requires<ArgumentNullException>(getTimeFunc != null);

            return default(double);
        }

        #endregion methods
    }
}
