namespace Raise.ObjectModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Enables late-binding capability to your string resources.
    /// </summary>
    public sealed class StringProxy : IEquatable<string>, IEquatable<StringProxy>
    {
        /// <summary>
        /// The delegate is held rather than its result, so the string is produced again each time
        /// the value is read and follows later changes, such as a change in UI culture.
        /// </summary>
        private readonly Func<string> getValue;

        /// <summary>
        /// Initializes a new StringProxy that's indended for late-binding use cases in your project. You have to
        /// invoke the get-value <see cref="Func{TResult}" /> delegate every time that you need to refer to your
        /// <see cref="string" /> value.
        /// </summary>
        /// <param name="getValue">A delegate method to retrieve your <see cref="string" /> value.</param>
        public StringProxy(Func<string> getValue) { }

        /// <summary>
        /// This method reads an instance field, so it cannot be static; the suppression silences
        /// the analyzer warning that asks for it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required for code contracts.")]
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Every public member may call getValue without a null check, because this invariant
            // guarantees the delegate is always set.
            Contract.Invariant(this.getValue != null);
        }

        #region cast operators
        /// <summary>
        /// Returns a value indicating whether two specified <see cref="StringProxy" /> objects are equal.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns><see langword="true" /> if <paramref name="first" /> is the same object as
        /// <paramref name="second" />; otherwise <see langword="false" />.</returns>
        public static bool operator ==(StringProxy first, StringProxy second) { return default(bool); }

        /// <summary>
        /// Returns a value indicating whether two specified <see cref="StringProxy" /> objects are not equal.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns><see langword="true" /> if <paramref name="first" /> is not the same object as
        /// <paramref name="second" />; otherwise <see langword="false" />.</returns>
        public static bool operator !=(StringProxy first, StringProxy second) { return default(bool); }

        /// <summary>
        /// Returns a value indicating whether a specified <see cref="StringProxy" /> value is equal to a 
        /// specific <see cref="string" /> value.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns><see langword="true" /> if <paramref name="first" /> is the same object as
        /// <paramref name="second" />; otherwise <see langword="false" />.</returns>
        public static bool operator ==(StringProxy first, string second) { return default(bool); }

        /// <summary>
        /// Returns a value indicating whether a specified <see cref="StringProxy" /> value is not equal to a
        /// specific <see cref="string" /> value.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns><see langword="true" /> if <paramref name="first" /> is not the same object as
        /// <paramref name="second" />; otherwise <see langword="false" />.</returns>
        public static bool operator !=(StringProxy first, string second) { return default(bool); }

        /// <summary>
        /// Returns a value indicating whether a specified <see cref="string" /> value is equal to a
        /// specific <see cref="StringProxy" /> value.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns><see langword="true" /> if <paramref name="first" /> is the same object as
        /// <paramref name="second" />; otherwise <see langword="false" />.</returns>
        public static bool operator ==(string first, StringProxy second) { return default(bool); }

        /// <summary>
        /// Returns a value indicating whether a specified <see cref="string" /> value is not equal to a
        /// specific <see cref="StringProxy" /> value.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns><see langword="true" /> if <paramref name="first" /> is not the same object as
        /// <paramref name="second" />; otherwise <see langword="false" />.</returns>
        public static bool operator !=(string first, StringProxy second) { return default(bool); }

        /// <summary>
        /// Implicitly casts the specified <see cref="StringProxy" /> value into its representative 
        /// <see cref="string" /> value.
        /// </summary>
        /// <param name="value">The <see cref="StringProxy" /> value to convert into <see cref="string" />.</param>
        /// <returns>An equivalent <see cref="string" /> value to the given <see cref="StringProxy" />.</returns>
        public static implicit operator string(StringProxy value) { return default(string); }
        #endregion

        #region overrides
        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified <see cref="object" /> or an
        /// instance of <see cref="StringProxy" /> type.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare to this instance.</param>
        /// <returns><c>true</c> if the value of the <paramref name="obj" /> parameter is an instance of either this
        /// type or <see cref="object" /> and its value is the same as this instance; otherwise <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) { return default(bool); }

        /// <summary>
        /// Returns the hash-code for this <see cref="StringProxy" /> value.
        /// </summary>
        /// <returns>A 32-bit signed integer hash-code.</returns>
        public override int GetHashCode() { return default(int); }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns>A <see cref="string" /> representing this instance.</returns>
        public override string ToString() { return default(string); }
        #endregion

        #region IEquatable<string> implementations
        /// <summary>
        /// Indicates whether the current <see cref="string" /> value is equal to a
        /// <see cref="StringProxy" /> object.
        /// </summary>
        /// <param name="other">A <see cref="string" /> value to compare to a <see cref="StringProxy" />
        /// instance.</param>
        /// <returns><c>true</c> if the <paramref name="other" /> parameter equals the value of the instance;
        /// otherwise <c>false</c>.</returns>
        public bool Equals(string other) { return default(bool); }

        /// <summary>
        /// Indicates whether the current <see cref="string" /> value is equal to another <see cref="StringProxy" />
        /// object.
        /// </summary>
        /// <param name="other">A <see cref="string" /> value to compare to this instance.</param>
        /// <returns><c>true</c> if the <paramref name="other" /> parameter equals the value of this instance;
        /// otherwise <c>false</c>.</returns>
        public bool Equals(StringProxy other) { return default(bool); }

        /// <summary>
        /// Determines whether the specified <see cref="StringProxy" /> value is equal to a specified
        /// <see cref="StringProxy" /> object.
        /// </summary>
        /// <param name="first">A <see cref="StringProxy" /> value to compare to <paramref name="second" />.</param>
        /// <param name="second">A <see cref="StringProxy" /> value to compare to <paramref name="first" />.</param>
        /// <returns><c>true</c> if the <paramref name="first" /> parameter equals the value of the
        /// <paramref name="second" /> parameter; otherwise <c>false</c>.</returns>
        public static bool Equals(StringProxy first, StringProxy second) { return default(bool); }

        /// <summary>
        /// Determines whether the specified <see cref="StringProxy" /> value is equal to a specified
        /// <see cref="string" /> object.
        /// </summary>
        /// <param name="first">A <see cref="StringProxy" /> value to compare to <paramref name="second" />.</param>
        /// <param name="second">A <see cref="string" /> value to compare to <paramref name="first" />.</param>
        /// <returns><c>true</c> if the <paramref name="first" /> parameter equals the value of the
        /// <paramref name="second" /> parameter; otherwise <c>false</c>.</returns>
        public static bool Equals(StringProxy first, string second) { return default(bool); }
        #endregion
    }
}
