using Ralsavel.Collections;
using Ralsavel.ObjectModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Shell.Console
{
    /// <summary>
    /// Represents a contract for console options.
    /// </summary>
    public class ConsoleOptions : IEnumerable<KeyValuePair<string, object>>, IResettable, ICloneable
    {
        #region Options

        /// <summary>
        /// The name of 'input confidence factor' option'.
        /// </summary>
        public const string InputConfidenceFactor = "InputConfidenceFactor";

        /// <summary>
        /// The name of 'input versions count' option.
        /// </summary>
        public const string InputVersionsCount = "InputVersionsCount";

        /// <summary>
        /// The name of 'input confidence message' option.
        /// </summary>
        public const string InputConfidenceMessage = "InputConfidenceMessage";

        /// <summary>
        /// The name of 'input interval' option.
        /// </summary>
        public const string InputInterval = "InputInterval";

        /// <summary>
        /// The name of 'output confidence factor' option.
        /// </summary>
        public const string OutputConfidenceFactor = "OutputConfidenceFactor";

        /// <summary>
        /// The name of 'invalid value message' option.
        /// </summary>
        public const string InvalidValueMessage = "InvalidValueMessage";

        /// <summary>
        /// The name of 'invalid confidence message' option.
        /// </summary>
        public const string InvalidConfidenceMessage = "InvalidConfidenceMessage";

        /// <summary>
        /// The name of 'output confidence template' option.
        /// </summary>
        public const string OutputConfidenceTemplate = "OutputConfidenceTemplate";

        /// <summary>
        /// The name of 'output value template' option.
        /// </summary>
        public const string OutputValueTemplate = "OutputValueTemplate";

        /// <summary>
        /// The name of 'output versions count' option.
        /// </summary>
        public const string OutputVersionsCount = "OutputVersionsCount";

        #endregion

        #region Private

        /// <summary>
        /// Option values keyed by option name. The copy constructors, Reset and Setup replace the
        /// whole contents, while SetOption overwrites a single entry.
        /// </summary>
        private Dictionary<string, object> options;
        #endregion

        #region Class

        #region Static

        /// <summary>
        /// Builds the display string for one value and its confidence factor. The 'output versions
        /// count' option is the outer format: it gets the confidence string as {0} and the value
        /// string as {1}. Each of the three options must be present, or the dictionary indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private string getString<T>(T obj, Func<T, object> getValue,
            Func<T, ConfidenceFactor> getConfidenceFactor)
        {
            string outputConfidenceTemplate = (string)this.GetOption(OutputConfidenceTemplate);
            string outputValueTemplate = (string)this.GetOption(OutputValueTemplate);
            string outputVersionsCount = (string)this.GetOption(OutputVersionsCount);
            var value = getValue(obj);

            var checker = this.ValueChecker;

            var confidenceFactor = getConfidenceFactor(obj);
            // With no value checker the confidence factor falls back to its own ToString, and the
            // output confidence template is read but not used.
            string confidenceString = checker == null ? confidenceFactor.ToString() : confidenceFactor.GetString(outputConfidenceTemplate, checker);
            string valueString = ConsoleOptions.GetObjectString(outputValueTemplate, value);

            return string.Format(outputVersionsCount, confidenceString, valueString);
        }

        /// <summary>
        /// The checker's Setup runs before the checker is stored, so this.ValueChecker is still the
        /// previous value during the call. A null checker is stored without any setup.
        /// </summary>
        private void setValueChecker(IConsoleOptionsValueChecker valueChecker)
        {
            if (valueChecker != null)
                valueChecker.Setup(this);

            this.ValueChecker = valueChecker;
        }

        #endregion

        #region Protected

        #region Properties

        /// <summary>
        /// Gets an object that is used to check the values of options.
        /// </summary>
        protected IConsoleOptionsValueChecker ValueChecker { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a checked value.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <param name="value">A new option value to check.</param>
        /// <returns>Checked value.</returns>
        protected object GetCheckedValue(string name, object value)
        {
            // With no checker the value passes through unchanged.
            return this.ValueChecker == null ? value : this.ValueChecker.CheckValue(name, value);
        }

        /// <summary>
        /// Adds an option and its value.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <param name="value">The value of option.</param>
        protected void AddOption(string name, object value)
        {
            // Dictionary.Add throws on a duplicate name. Use SetOption to overwrite an existing
            // option.
            this.options.Add(name, value);
        }

        /// <summary>
        /// Removes all options.
        /// </summary>
        protected void ClearOptions()
        {
            this.options.Clear();
        }

        /// <summary>
        /// Removes the option with the specified name.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <returns>'True' if the option with the specified name was removed; otherwise, 'false'.</returns>
        protected bool RemoveOption(string name)
        {
            return this.options.Remove(name);
        }

        /// <summary>
        /// Determines whether the option with the specified name contains.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <returns>'True' if the option with the specified name contains; otherwise, 'false'.</returns>
        protected bool ContainsOption(string name)
        {
            return this.options.ContainsKey(name);
        }

        /// <summary>
        /// Gets the value of option with the specified name.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <returns>The value of option.</returns>
        protected object GetOption(string name)
        {
            // Throws KeyNotFoundException for an unknown name. Use TryGetOption where the option
            // may be missing.
            return this.options[name];
        }

        /// <summary>
        /// Tries the get value of option with the specified name.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <param name="value">When this method returns, contains the value from this instance that has the specified name,
        /// if the key is found; otherwise, the default value.
        /// This value is passed uninitialized.</param>
        /// <returns>'True' if this instance contains an option with name 'name'; otherwise, 'false'.</returns>
        protected bool TryGetOption(string name, out object value)
        {
            return this.options.TryGetValue(name, out value);
        }

        /// <summary>
        /// Sets the specified value to option with the specified name.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <param name="value">Option value.</param>
        protected void SetOption(string name, object value)
        {
            // Adds the option when it is missing and overwrites it when present. No checker is
            // applied here.
            this.options[name] = value;
        }
        #endregion

        #region Static

        #region Methods

        /// <summary>
        /// Gets the string of object.
        /// </summary>
        /// <param name="template">Value string format.</param>
        /// <param name="obj">Object.</param>
        /// <returns>String of the object.</returns>
        protected static string GetObjectString(string template, object obj)
        {
            // A null object is formatted as an empty string. For example, template "[{0}]" with
            // null gives "[]".
            return string.Format(template, obj == null ? string.Empty : obj.ToString());
        }
        #endregion

        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets or sets an item of option with the specified name.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <returns>Item value of the specified name.</returns>
        public object this[string name]
        {
            get
            {
                return this.GetOption(name);
            }
            set
            {
                this.SetOption(name, value);
            }
        }
        #endregion

        #region Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleOptions" /> class.
        /// </summary>
        /// <param name="valueChecker">An object that is used to check the values of options.</param>
        public ConsoleOptions(IConsoleOptionsValueChecker valueChecker)
        {
            // Starts with no options. Defaults are loaded only by Reset or by copying from another
            // instance.
            this.options = new Dictionary<string, object>(13);
            this.setValueChecker(valueChecker);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleOptions" /> class.
        /// </summary>
        public ConsoleOptions()
            : this((IConsoleOptionsValueChecker)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleOptions" /> class
        /// using specified value checker and options to copy settings.
        /// </summary>
        /// <param name="options">Options to copy settings.</param>
        /// <param name="valueChecker">An object that is used to check the values of options.</param>
        public ConsoleOptions(ConsoleOptions options, IConsoleOptionsValueChecker valueChecker)
        {
            if (options == null)
                throw new ArgumentNullException("options");

            this.options = new Dictionary<string, object>(13);
            // The checker is set up before the options are copied, so its Setup call sees an empty
            // option set.
            this.setValueChecker(valueChecker);
            // Copies the entries of the source into the new dictionary. The option values
            // themselves are shared with the source, not cloned.
            this.Setup(options);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleOptions" /> class
        /// using specified options to copy settings.
        /// </summary>
        /// <param name="options">Options to copy settings.</param>
        public ConsoleOptions(ConsoleOptions options)
            : this(options, null)
        {
        }
        #endregion

        /// <summary>
        /// Determines whether the option with the specified name contains.
        /// </summary>
        /// <param name="name">Option name.</param>
        /// <returns>'True' if the option with the specified name contains; otherwise, 'false'.</returns>
        public bool Contains(string name)
        {
            return this.ContainsOption(name);
        }

        /// <summary>
        /// Gets the value of option with specified name.
        /// </summary>
        /// <typeparam name="T">Type of option.</typeparam>
        /// <param name="name">Name of option.</param>
        /// <returns></returns>
        public T Get<T>(string name)
        {
            // The cast throws InvalidCastException when the stored value is not a T, and
            // KeyNotFoundException when the name is missing.
            return (T)this.GetOption(name);
        }

        /// <summary>
        /// Gets an output string of the specified confidence factor using template in 'output confidence template' option.
        /// </summary>
        /// <param name="confidenceFactor">A confidence factor to get.</param>
        /// <returns>The output string of the specified confidence factor.</returns>
        public string GetOutputConfidenceFactor(ConfidenceFactor confidenceFactor)
        {
            string outputConfidenceTemplate = this.Get<string>(ConsoleOptions.OutputConfidenceTemplate);
            var checker = this.ValueChecker;
            return checker == null ? confidenceFactor.ToString() : confidenceFactor.GetString(outputConfidenceTemplate, checker);
        }

        /// <summary>
        /// Gets an output string of the specified value using template in 'output value template' option.
        /// </summary>
        /// <param name="value">A value to get.</param>
        /// <returns>The output string of the specified value.</returns>
        public string GetOutputValue(object value)
        {
            string outputValueTemplate = this.Get<string>(ConsoleOptions.OutputValueTemplate);
            return checked(ConsoleOptions.GetObjectString(outputValueTemplate, value));
        }

        /// <summary>
        /// Clones the current options.
        /// </summary>
        /// <returns></returns>
        public ConsoleOptions Clone()
        {
            // The clone shares the same checker instance, and that checker's Setup is called again
            // with the clone.
            return new ConsoleOptions(this, this.ValueChecker);
        }

        /// <summary>
        /// Setup this options using specified options.
        /// </summary>
        /// <param name="options">Parent options.</param>
        public void Setup(ConsoleOptions options)
        {
            // Replaces all current entries with those of the source. Passing this instance as the
            // source would clear it before copying, leaving it empty. A null source throws
            // NullReferenceException.
            this.ClearOptions();
            this.options.AddMany(options.options);
        }

        /// <summary>
        /// Gets a string of variable versons.
        /// </summary>
        /// <param name="version">A variable version.</param>
        /// <returns>String of variable versons.</returns>
        public string GetVersionString(VariableVersion version)
        {
            return this.getString(version, versionItem => versionItem.Value, versionItem => versionItem.ConfidenceFactor);
        }

        /// <summary>
        /// Gets a string of variable value.
        /// </summary>
        /// <param name="value">A variable value.</param>
        /// <returns>String of variable value.</returns>
        public string GetValueString(VariableValue value)
        {
            // A variable value is shown by its average value and its full precision factor.
            return this.getString(value, valueItem => valueItem.AverageValue, valueItem => valueItem.FullPrecisionFactor);
        }


        /// <summary>
        /// Gets a string of variable custom value.
        /// </summary>
        /// <param name="value">A variable custom value.</param>
        /// <returns>String of variable value.</returns>
        public string GetCustomValueString(VariableCustomValue value)
        {
            return this.getString(value, customValue => customValue.GetValue(), customValue => customValue.GetConfidenceFactor());
        }

        /// <summary>
        /// Gets an input message using specified message and 'input confidence message' option.
        /// </summary>
        /// <param name="message">The message for that need to get the new.</param>
        /// <returns>New input message for the specified.</returns>
        public string GetInputMessage(string message)
        {
            string inputConfidenceMessage = (string)this.GetOption(ConsoleOptions.InputConfidenceMessage);
            // The 'input confidence message' option is a format, and {0} receives the message.
            return string.Format(inputConfidenceMessage, message);
        }

        #region IEnumerable<KeyValuePair<string,object>> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return this.options.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region IResettable Members

        /// <summary>
        /// Resets the current object.
        /// </summary>
        public void Reset()
        {
            var defaultOptions = ConsoleOptionsHelper.DefaultOptions;
            var defaultDict = defaultOptions.options;
            // A new dictionary is created rather than clearing the old one, so enumerators already
            // taken over the old options are not affected. The capacity matches the count of the
            // default options.
            this.options = new Dictionary<string, object>(defaultDict.Count);
            this.options.AddMany(defaultDict);
            // Adopts the checker of the default options, which runs its Setup again with this
            // instance.
            this.setValueChecker(defaultOptions.ValueChecker);
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Explicit implementation, so the public Clone can return the typed result.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
        #endregion

        #endregion

        #endregion

        #endregion
    }
}
