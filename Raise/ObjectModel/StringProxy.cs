namespace Raise.ObjectModel
{

using System;
using System.Diagnostics.Contracts;

/// <summary>
/// Specifies a string instance that is created by calling a valid method that returns string. The value read from this property is retrieved from that method. This class cannot be inherited.
/// </summary>
/// <remarks>
/// <b>StringProxy</b> is by design mutable and all variables of this type must be treated as mutable; it holds a reference to a method that returns a <see cref="string"/> and does not own any object instance itself. The value returned by that method may change over its lifetime and the reference value may not interpreted as an immutable structure. Always save the referenced value before comparing to another reference.
/// </remarks>
public sealed class StringProxy : IEquatable<string>, IEquatable<StringProxy>
{
	/// <summary>
	/// The delegate is the only state that matters for equality; every comparison and hash reads it
	/// again, so two calls may disagree if the delegate's output changes.
	/// </summary>
	private readonly Func<string> getValue;
	/// <summary>
	/// Guards ObjectInvariant against re-entry, so a check that runs while another is in progress
	/// returns at once instead of recursing.
	/// </summary>
	private bool checkingInvariant;

	                                                                    #region Constructor declaration █████████████████████████████████

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="getValue">The method that returns the actual value for this <see cref="String"/>.</param>
		public StringProxy(Func<string> getValue)
		{
			// The flag is raised while the delegate is being assigned and restored afterwards, so
			// the invariant is not checked before getValue has been set.
			bool wasCheckingInvariant = checkingInvariant;
			checkingInvariant = true;
			if (getValue == null)
			{
				throw new ArgumentNullException("getValue");
			}
			this.getValue = getValue;
			checkingInvariant = wasCheckingInvariant;
			// Checked only after the delegate is stored; once construction succeeds, getValue is
			// never null.
			ObjectInvariant();
		}

	#endregion
	#region Operators █████████████████████████████████████████████████
	
		/// <summary>
		/// Compares two <see cref="StringProxy"/> instances by comparing resolved values.
		/// </summary>
		/// <param name="first">The first value to compare.</param>
		/// <param name="second">The second value to compare.</param>
		/// <returns>true iff the resolved output values are the same; false otherwise.</returns>
		public static bool operator ==(StringProxy first, StringProxy second)
		{
			// Two null proxies compare equal here because the static Equals tests reference
			// identity first.
			bool contractResult = Equals(first, second);
			return contractResult;
		}

		/// <summary>
		/// Compares two <see cref="StringProxy"/> instances by comparing resolved values.
		/// </summary>
		/// <param name="first">The first value to compare.</param>
		/// <param name="second">The second value to compare.</param>
		/// <returns>true iff the resolved output values differ; false otherwise.</returns>
		public static bool operator !=(StringProxy first, StringProxy second)
		{
			bool contractResult = !Equals(first, second);
			return contractResult;
		}

		/// <summary>
		/// Compares a <see cref="StringProxy"/> instance with another string by comparing resolved values.
		/// </summary>
		/// <param name="first">The proxy value to compare.</param>
		/// <param name="second">The string value to compare.</param>
		/// <returns>true iff the resolved proxy value is the same as the given string value; false otherwise.</returns>
		public static bool operator ==(StringProxy first, string second)
		{
			// A null proxy never equals any string, and no proxy equals a null string, even one
			// whose delegate returns null.
			bool contractResult = Equals(first, second);
			return contractResult;
		}

		/// <summary>
		/// Compares a <see cref="StringProxy"/> instance with another string by comparing values.
		/// </summary>
		/// <param name="first">The proxy value to compare.</param>
		/// <param name="second">The string value to compare.</param>
		/// <returns>true iff the resolved proxy value differs from the given string value; false otherwise.</returns>
		public static bool operator !=(StringProxy first, string second)
		{
			bool contractResult = !Equals(first, second);
			return contractResult;
		}

		/// <summary>
		/// Compares a string with a <see cref="StringProxy"/> instance by comparing resolved values.
		/// </summary>
		/// <param name="first">The string value to compare.</param>
		/// <param name="second">The proxy value to compare.</param>
		/// <returns>true iff the resolved proxy value is the same as the given string value; false otherwise.</returns>
		public static bool operator ==(string first, StringProxy second)
		{
			// The arguments are swapped so the proxy-first overload can be reused.
			bool contractResult = Equals(second, first);
			return contractResult;
		}

		/// <summary>
		/// Compares a string with a <see cref="StringProxy"/> instance by comparing resolved values.
		/// </summary>
		/// <param name="first">The string value to compare.</param>
		/// <param name="second">The proxy value to compare.</param>
		/// <returns>true iff the resolved proxy value differs from the given string value; false otherwise.</returns>
		public static bool operator !=(string first, StringProxy second)
		{
			bool contractResult = !Equals(second, first);
			return contractResult;
		}

		/// <summary>
		/// Resolves a <see cref="StringProxy"/> to a <see cref="String"/> instance. This is the implicit conversion operator.
		/// </summary>
		/// <param name="value">The value that is supposed to be resolved.</param>
		/// <returns>The resolved string instance if <paramref name="value"/> is not null; <b>null</b> otherwise.</returns>
		public static implicit operator string(StringProxy value)
		{
			// Each conversion invokes the delegate again, so a caller that needs a stable value
			// should convert once and keep the string.
			string contractResult = ReferenceEquals(value, null) ? null : value.getValue();
			return contractResult;
		}

	#endregion
	#region Equality declaration ██████████████████████████████████████
	
		/// <summary>
		/// Determines whether two <see cref="Object"/> instances are equal.
		/// </summary>
		/// <param name="obj">
		/// The object to compare with the current object.
		/// </param>
		/// <returns>
		/// true if <paramref name="obj"/> is a valid instance of <see cref="StringProxy"/> and the values of both instances are equal; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			bool contractResult;
			// Checked first, so a null argument gives false even if the delegate would have
			// returned null.
			if (ReferenceEquals(obj, null))
			{
				contractResult = false;
			}
			else if (ReferenceEquals(this, obj))
			{
				contractResult = true;
			}
			else if (obj is StringProxy)
			{
				contractResult = Equals((StringProxy)obj);
			}
			else if (obj is string)
			{
				// A proxy compares equal to a plain string with the same current text, yet Equals
				// on that string does not go back to the proxy, so the relation is not symmetric.
				contractResult = Equals((string)obj);
			}
			else
			{
				contractResult = false;
			}
			return contractResult;
		}

		/// <summary>
		/// Provides a hash value. The value provided is computed as the hash value of the resolved string instance.
		/// </summary>
		/// <returns>
		/// The hash value of the resolved <see cref="String"/> instance.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash follows the current text; if that text changes while the proxy is a
			// dictionary key or set member, the entry can no longer be found.
			string value = getValue();
			// A null result hashes to 0, so this does not throw when the delegate returns null.
			int contractResult = (value != null ? value.GetHashCode() : 0);
			return contractResult;
		}

	#endregion
	#region IEquatable<string> implementation

		/// <summary>
		/// Determines whether another <see cref="String"/> and the current instance are equal.
		/// </summary>
		/// <param name="other">
		/// The string instance to compare with this object.
		/// </param>
		/// <returns>
		/// true if <paramref name="other"/> is a valid instance of <see cref="String"/> and the values of both instances are equal; otherwise, false.
		/// </returns>
		public bool Equals(string other)
		{
			bool contractResult;
			// A null string gives false here even when getValue returns null.
			if (other == null)
			{
				contractResult = false;
			}
			else
			{
				contractResult = other == getValue();
			}
			return contractResult;
		}

	#endregion

	#region IEquatable<StringProxy> implementation

		/// <summary>
		/// Determines whether another <see cref="StringProxy"/> and the current instance are equal.
		/// </summary>
		/// <param name="other">
		/// The proxy instance to compare with this object.
		/// </param>
		/// <returns>
		/// true if <paramref name="other"/> is a valid instance of <see cref="StringProxy"/> and the referenced values of both instances are equal; otherwise, false.
		/// </returns>
		public bool Equals(StringProxy other)
		{
			bool contractResult;
			if (ReferenceEquals(other, null))
			{
				contractResult = false;
			}
			else
			{
				// The other proxy is read before this one; with side-effecting delegates that
				// order is observable.
				contractResult = other.getValue() == getValue();
			}
			return contractResult;
		}

	#endregion

	#region Static equality implementation

		/// <summary>
		/// Determines whether two given instances of type <see cref="StringProxy"/> are equal by comparing the referenced string instance.
		/// </summary>
		/// <param name="first">The first <see cref="StringProxy"/> instance to compare.</param>
		/// <param name="second">The second <see cref="StringProxy"/> instance to compare.</param>
		/// <returns>true iff both proxies are valid and the string instances they refer to are equal; false otherwise.</returns>
		public static bool Equals(StringProxy first, StringProxy second)
		{
			bool contractResult;
			// Identity is checked before anything else, so the same instance and two nulls both
			// count as equal without calling any delegate.
			if (ReferenceEquals(first, second))
			{
				contractResult = true;
			}
			else if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				contractResult = false;
			}
			else
			{
				// String equality is by content, so proxies with different delegates are equal
				// whenever their current texts match.
				contractResult = first.getValue() == second.getValue();
			}
			return contractResult;
		}

		/// <summary>
		/// Determines whether a given proxies of type <see cref="StringProxy"/> is equal to a given string object by comparing the referenced string instance.
		/// </summary>
		/// <param name="first">The <see cref="StringProxy"/> instance to compare.</param>
		/// <param name="second">The <see cref="String"/> instance to compare.</param>
		/// <returns>true iff the proxy is valid and the string instance it refers to is equal to the other given string; false otherwise.</returns>
		public static bool Equals(StringProxy first, string second)
		{
			bool contractResult;
			// Unlike the two-proxy overload, a null on either side always gives false, including
			// when both are null.
			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				contractResult = false;
			}
			else
			{
				contractResult = first.getValue() == second;
			}
			return contractResult;
		}

	#endregion

	#region ToString override

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="String"/> that represents the current <see cref="Object"/>.
		/// </returns>
		/// <ensures>Result<string>() != null</ensures>
		public override string ToString()
		{
			string contractResult = getValue();
			string result = contractResult;
			// Postcondition for the static checker: the delegate is required to return a non-null
			// string whenever ToString is called.
			Contract.Ensures(!ReferenceEquals(result, null));
			return result;
		}

	#endregion
	
	/// <summary>
	/// Marked for Code Contracts; the checkingInvariant guard keeps nested invariant checks from
	/// running again while this one is in progress.
	/// </summary>
	[ContractInvariantMethod]
	protected void ObjectInvariant()
	{
		if (!checkingInvariant)
		{
			checkingInvariant = true;
			try
			{
Contract.Invariant(!ReferenceEquals(this.getValue, null));
				
			}
			finally
			{
				checkingInvariant = false;
			}
		}
	}

}
}
