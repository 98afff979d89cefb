using System;
using System.Diagnostics.Contracts;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Provides a model-view class for manipulating a <see cref="double"/>-based measure.
    /// </summary>
    /// <typeparam name="TMeasure">The type of the measure.</typeparam>
    public class DoubleMeasureViewModel<TMeasure> : ViewModelBase, ILocalizable, IEquatable<DoubleMeasureViewModel<TMeasure>>
        where TMeasure : ObjectModel.IMeasure<double>
        {
        /// <summary>
        /// Gets the measure.
        /// </summary>
        /// <value>The measure.</value>
        public TMeasure Measure
            {
            get
                {
                TMeasure result = this.measure;
                // Ensures is collected by the contract rewriter, so its place after the read is
                // allowed.
                Contract.Ensures(Contract.Result<TMeasure>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the name of the measure.
        /// </summary>
        /// <value>The name of the measure.</value>
        public string Name
            {
            get
                {
                // The name is read from the measure on every call, so after a language change it
                // reflects the measure's current text once listeners are notified.
                string result = this.measure.Name;
                Contract.Ensures(Contract.Result<string>() != null);

                return result;
                }
            }

        /// <summary>
        /// Gets the short name of the measure.
        /// </summary>
        /// <value>The short name of the measure.</value>
        public string ShortName
            {
            get
                {
                string result = this.measure.ShortName;
                Contract.Ensures(Contract.Result<string>() != null);

                return result;
                }
            }


        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
            {
            // The hash is taken from the measure alone, matching equality, which compares only the
            // measure reference; two view models over the same measure hash alike.
            int result = this.measure.GetHashCode();

            return result;
            }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns><see langword="true" /> if the specified <see cref="object" /> is equal to this instance;
        /// otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
            {
            bool result;
            if (obj == null)
                {
                result = false;
                }
            else if (ReferenceEquals(this, obj))
                {
                result = true;
                }
            else if (obj.GetType() != this.GetType())
                {
                result = false;
                }
            else
                {
                // The type check above guarantees this cast succeeds, so the typed overload
                // receives a non-null argument.
                result = this.Equals(obj as DoubleMeasureViewModel<TMeasure>);
                }

            return result;
            }

        /// <summary>
        /// Updates the localization.
        /// Depending on the current localization language, this method causes the
        /// resource strings be refreshed (along with possible dependent properties to these resources).
        /// </summary>
        public void UpdateLocalization()
            {
            // Only notifications are raised; the getters re-read the measure names, so bindings
            // pick up the strings of the new language.
            this.OnPropertyChanged(DoubleMeasureViewModel<TMeasure>.propName);
            this.OnPropertyChanged(DoubleMeasureViewModel<TMeasure>.propShortName);
            }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <see langword="false" />.
        /// </returns>
        public bool Equals(DoubleMeasureViewModel<TMeasure> other)
            {
            bool result;
            if (other == null)
                {
                result = false;
                }
            else if (ReferenceEquals(this, other))
                {
                result = true;
                }
            else if (other.GetType() != this.GetType())
                {
                result = false;
                }
            else
                {
                // Equality is identity of the wrapped measure, not of its names or values, so two
                // wrappers around one measure instance are equal.
                result = ReferenceEquals(other.measure, this.measure);
                }

            return result;
            }


        [ContractInvariantMethod]
        private void ObjectInvariant()
            {
            // Name, ShortName and GetHashCode dereference this field without a check, relying on
            // this invariant.
            Contract.Invariant(this.measure != null);
            }


        /// <summary>
        /// The property name of <see cref="Name"/>.
        /// </summary>
        private const string propName = "Name";

        /// <summary>
        /// The property name of <see cref="ShortName"/>.
        /// </summary>
        private const string propShortName = "ShortName";


        /// <summary>
        /// The backing field of <see cref="Measure"/> property. This is a read-only field.
        /// </summary>
        private readonly TMeasure measure;
        }
}
