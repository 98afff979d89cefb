using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace SelreNor.Raise.ObjectModel {
    /// <summary> A proxy class between .NET string and providers that return string.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Because every realization of abstract provider is static class,
    ///     the property of unknown string value must be read-only and static.
    ///     For complying to this requirements the properties have to return an instance of this class
    ///     and not of primitive .NET <see cref="String"/> structure.
    ///     To read more about this issue in static classes, look at <see href="http://msdn.microsoft.com/en-us/library/Aa645612.aspx">here</see>.
    ///   </para>
    ///   <para>
    ///     Implicit conversion to <see cref="System.String"/> returns the exact same value as like assigning the provider string representation to the <see cref="System.String"/>.
    ///     Comparing <see cref="System.String"/> to instance of this class is the same as comparing exactly the same types.
    ///     Simply create arbitrary proxy to change that behavior.
    ///   </para>
    ///   <para>
    ///     Pass a <see cref="System.Func{String}"/> to the constructor to create an instance with a specific behavior upon <paramref name="getValue"/> delegate.
    ///   </para>
    /// </remarks>
    /// <invariants>
    ///   <invariant>getValue != null</invariant>
    /// </invariants>
    public sealed class StringProxy : IEquatable<String>, IEquatable<StringProxy> {
        /// <summary>
        /// The delegate is called on every read, so equality, hashing and conversion reflect
        /// whatever it returns at call time. If its result changes, the hash changes too, which
        /// matters for instances used as dictionary keys.
        /// </summary>
        private readonly Func<String> getValue;
        
        /// <summary> Initializes a new instance of the <see cref="StringProxy">StringProxy</see> class. 
        /// </summary>
        /// <param name="getValue"> <see cref="Func{String}"/> - how to change the <see cref="StringProxy"/> value.</param>
        /// <requires description="ctor-getValue-notnull">getValue != null</requires>
        public StringProxy(Func<String> getValue) {
            // The delegate is rejected here, so getValue is never null after construction and the
            // members below call it unchecked.
            if(getValue == null) {
                throw new ArgumentNullException("getValue");
            }

            this.getValue = getValue;
        }

        [ContractInvariantMethod]
        [SuppressMessage("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode", Justification = "This is the invariant method for Code Contracts.")]
        private void ObjectInvariant() {
            Contract.Invariant(this.getValue != null);
        }

        /// <summary> Compares two <see cref="StringProxy"/> as implicitly converted to .NET string values
        /// </summary>
        /// <param name="first"> First <see cref="StringProxy"/> to be compared.</param>
        /// <param name="second"> Second <see cref="StringProxy"/> to be compared.</param>
        /// <returns> True if <see cref="StringProxy"/> returns equal values.</returns>
        public static bool operator ==(StringProxy first, StringProxy second) {
            return Equals(first, second);
        }

        /// <summary> Compares two <see cref="StringProxy"/> as implicitly converted to .NET string values
        /// </summary>
        /// <param name="first"> First <see cref="StringProxy"/> to be compared.</param>
        /// <param name="second"> Second <see cref="StringProxy"/> to be compared.</param>
        /// <returns> True if <see cref="StringProxy"/> returns unequal values.</returns>
        public static bool operator !=(StringProxy first, StringProxy second) {
            // This is the negation of the same Equals that == uses, so the two operators always
            // disagree.
            return !Equals(first, second);
        }

        /// <summary> Compares a <see cref="StringProxy"/> as implicitly converted to .NET string value with another .NET string value.
        /// </summary>
        /// <param name="first"> <see cref="StringProxy"/> to be compared.</param>
        /// <param name="second"> .NET string  to be compared.</param>
        /// <returns> True if <see cref="StringProxy"/> is equal to the .NET string value.</returns>
        public static bool operator ==(StringProxy first, String second) {
            return Equals(first, second);
        }

        /// <summary> Compares a <see cref="StringProxy"/> as implicitly converted to .NET string value with another .NET string value.
        /// </summary>
        /// <param name="first"> <see cref="StringProxy"/> to be compared.</param>
        /// <param name="second"> .NET string  to be compared.</param>
        /// <returns> True if <see cref="StringProxy"/> is unequal to the .NET string value.</returns>
        public static bool operator !=(StringProxy first, String second) {
            return !Equals(first, second);
        }

        /// <summary> Compares a .NET string value as implicitly converted to <see cref="StringProxy"/> value with another not converted <see cref="StringProxy"/> value.
        /// </summary>
        /// <param name="first"> .NET string  to be compared.</param>
        /// <param name="second"> <see cref="StringProxy"/> to be compared.</param>
        /// <returns> True if the .NET string is equal to <see cref="StringProxy"/>.</returns>
        public static bool operator ==(String first, StringProxy second) {
            // The arguments are swapped so that the string-first form shares the proxy-first
            // logic, including its null handling.
            return Equals(second, first);
        }

        /// <summary> Compares a .NET string value as implicitly converted to <see cref="StringProxy"/> value with another not converted <see cref="StringProxy"/> value.
        /// </summary>
        /// <param name="first"> .NET string  to be compared.</param>
        /// <param name="second"> <see cref="StringProxy"/> to be compared.</param>
        /// <returns> True if the .NET string is unequal to <see cref="StringProxy"/>.</returns>
        public static bool operator !=(String first, StringProxy second) {
            return !Equals(second, first);
        }

        /// <summary> Implicitly converts the <see cref="StringProxy"/> value to a .NET string.
        /// </summary>
        /// <param name="value"> <see cref="StringProxy"/> value that will be implicitly converted to a .NET string value.</param>
        /// <returns> A .NET string value.</returns>
        public static implicit operator String(StringProxy value) {
            // Comparing a StringProxy with a bare null literal would be ambiguous between the
            // overloads, which is why ReferenceEquals is used throughout. A null proxy converts to
            // a null string without calling any delegate.
            return ReferenceEquals(value, null) ? null : value.getValue();
        }

        /// <summary> Indicates whether this .NET string object equals a specified object.
        /// </summary>
        /// <param name="obj"> Represents an object to compare to this .NET string object.</param>
        /// <returns> True if <paramref name="obj"/> has the same value as this string; otherwise, false.</returns>
        public override bool Equals(Object obj) {
            if(ReferenceEquals(obj, null)) {
                return false;
            }

            if(ReferenceEquals(this, obj)) {
                return true;
            }

            if(obj is StringProxy) {
                return Equals((StringProxy)obj);
            }

            // A plain string is compared by value, and any other type is unequal.
            return obj is String && Equals((String)obj);
        }

        /// <summary> Returns the hash code for the <see cref="StringProxy"/> value.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode() {
            String str = getValue();
            // A null result hashes to 0, and other results use the string hash, so equal delegate
            // results give equal hashes.
            return str == null ? 0 : str.GetHashCode();
        }

        /// <summary> Converts the <see cref="StringProxy"/> value explicitly to a .NET string.
        /// </summary>
        /// <returns> A .NET string.</returns>
        public override String ToString() {
            return getValue();
        }

        /// <summary> Determines whether the specified .NET string value is conceptually equal to the current <see cref="StringProxy"/> value.
        /// </summary>
        /// <param name="other"> The .NET string value to compare with the current <see cref="StringProxy"/> value.</param>
        /// <returns>True if the specified .NET string value is conceptually equal to the current <see cref="StringProxy"/> value; otherwise, false.</returns>
        [Pure]
        public bool Equals(String other) {
            // A null string is never equal, even when the delegate returns null; other strings are
            // compared by value with string ==.
            return other != null && other == getValue();
        }

        /// <summary> Determines whether the specified <see cref="StringProxy"/> value is conceptually equal to the current <see cref="StringProxy"/> value.
        /// </summary>
        /// <param name="other"> The <see cref="StringProxy"/> value to compare with the current <see cref="StringProxy"/> value.</param>
        /// <returns>True if the specified <see cref="StringProxy"/> value is conceptually equal to the current <see cref="StringProxy"/> value; otherwise, false.</returns>
        [Pure]
        public bool Equals(StringProxy other) {
            // Two proxies whose delegates both return null compare equal, because the string ==
            // treats null == null as true.
            return !ReferenceEquals(other, null) && other.getValue() == getValue();
        }

        /// <summary> Determines whether the specified <see cref="StringProxy"/> values are conceptually equal.
        /// </summary>
        /// <param name="first">The first <see cref="StringProxy"/> value.</param>
        /// <param name="second">The second <see cref="StringProxy"/> value.</param>
        /// <returns>True if the specified <see cref="StringProxy"/> values are conceptually equal; otherwise, false.</returns>
        [Pure]
        public static bool Equals(StringProxy first, StringProxy second) {
            // The same reference, including two nulls, is equal without calling either delegate.
            if(ReferenceEquals(first, second)) {
                return true;
            }

            if(ReferenceEquals(first, null) || ReferenceEquals(second, null)) {
                return false;
            }

            // Both delegates are called, first then second, and their results are compared by
            // value.
            return first.getValue() == second.getValue();
        }

        /// <summary> Determines whether the specified <see cref="StringProxy"/> and .NET string are conceptually equal.
        /// </summary>
        /// <param name="first">The <see cref="StringProxy"/> value.</param>
        /// <param name="second">The .NET string value.</param>
        /// <returns>True if the specified <see cref="StringProxy"/> and .NET string are conceptually equal; otherwise, false.</returns>
        [Pure]
        public static bool Equals(StringProxy first, String second) {
            // A null proxy or a null string always gives false, so a null proxy and a null string
            // compare unequal. Even a delegate that returns null never equals a null string here.
            if(ReferenceEquals(first, null) || ReferenceEquals(second, null)) {
                return false;
            }

            return first.getValue() == second;
        }
    }
}
