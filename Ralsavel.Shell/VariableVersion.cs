/*
 * Holds one value of a variable together with its confidence factor, optionally tied to a Variable
 * or to a version collection that supplies the variable type. Every constructor sets the link
 * first and then runs construct, because VariableType reads the link and construct uses that type
 * to check the value. Equality needs equal confidence factors and compatible types, and it tries
 * one implicit conversion when the types differ.
 */
using System;

namespace Ralsavel.Shell
{
	[Serializable]
	public sealed class VariableVersion : IEquatable<VariableVersion>, IEquatable<VariableCustomValue>
		, ICloneable
	{
		private void constructLinked(Variable linkedVariable, object value)
		{
			if (ReferenceEquals(value, null))
				throw new ArgumentNullException("value");

			LinkedVariable = linkedVariable;

			if (!ReferenceEquals(linkedVariable, null))
			{
				Knowledge.CheckObjectType(linkedVariable.VariableType, value);
				// A version tied to a variable also records that variable's version collection,
				// after Knowledge.CheckObjectType has run against the variable's type.
				LinkedCollection = linkedVariable.Value.Versions;
			}
			else
				LinkedCollection = null;
		}

		private void constructLinked(VariableVersionCollection linkedCollection, object value)
		{
			if (ReferenceEquals(value, null))
				throw new ArgumentNullException("value");

			LinkedVariable = null;
			LinkedCollection = linkedCollection;

			// With no collection, or a collection without a type, the value is stored without a
			// type check.
			if (!ReferenceEquals(linkedCollection, null))
			{
				VariableType collectionVariableType = linkedCollection.VariableType;

				if (!ReferenceEquals(collectionVariableType, null))
					Knowledge.CheckObjectType(collectionVariableType, value);
			}
		}

		private void construct(object value, ConfidenceFactor confidenceFactor)
		{
			// Without a known type the raw value is kept; otherwise the value returned by the
			// type's GetCheckedObject is stored.
			Value = (!ReferenceEquals(VariableType, null)
				? VariableType.GetCheckedObject(value)
				: value);

			ConfidenceFactor = Knowledge.GetValidConfidenceFactor(confidenceFactor);
		}

		private bool equals<T>(T other, Func<T, object> getValue, Func<T, ConfidenceFactor> getConfidenceFactor,
			Func<T, VariableType> getVariableType) where T : class
		{
			if (ReferenceEquals(other, null))
				return false;

			object otherValue = getValue(other);
			ConfidenceFactor otherConfidenceFactor = getConfidenceFactor(other);
			VariableType otherVariableType = getVariableType(other);

			// Confidence factors are compared first, so versions with the same value but different
			// factors are never equal.
			if (ConfidenceFactor != otherConfidenceFactor)
				return false;

			bool shouldConvertThisToOther;
			bool shouldConvertOtherToThis;
			bool variableTypeEquals = VariableTypeEquals(VariableType, otherVariableType,
				out shouldConvertThisToOther, out shouldConvertOtherToThis);

			if (!variableTypeEquals)
				return false;

			object thisValue = Value;

			// Plain Equals is tried before any conversion; VariableTypeEquals sets at most one
			// flag, so at most one of the branches below converts.
			if (thisValue.Equals(otherValue))
				return true;

			if (shouldConvertThisToOther)
			{
				// If this type converts implicitly to the other type, this value is converted into
				// the other type and compared again.
				thisValue = VariableType.ImplicitConvert(otherVariableType, thisValue);

				if (thisValue.Equals(otherValue))
					return true;
			}

			if (shouldConvertOtherToThis)
			{
				otherValue = otherVariableType.ImplicitConvert(VariableType, otherValue);

				if (thisValue.Equals(otherValue))
					return true;
			}

			return false;
		}

		private static bool VariableTypeEquals(VariableType variableType1, VariableType variableType2,
			out bool shouldConvert1to2, out bool shouldConvert2to1)
		{
			shouldConvert1to2 = false;
			shouldConvert2to1 = false;

			// Covers the same instance and the case where both types are null; if only one is
			// null, the types never match.
			if (ReferenceEquals(variableType1, variableType2))
				return true;

			if (!ReferenceEquals(variableType1, null) && !ReferenceEquals(variableType2, null))
			{
				if (variableType1.Equals(variableType2))
					return true;

				// The 1-to-2 direction is checked first, so when both types convert to each other
				// only shouldConvert1to2 is set.
				if (variableType1.CanImplicitConvert(variableType2))
				{
					shouldConvert1to2 = true;
					return true;
				}

				if (variableType2.CanImplicitConvert(variableType1))
				{
					shouldConvert2to1 = true;
					return true;
				}
			}

			return false;
		}

		public Variable LinkedVariable
		{
			get;
			private set;
		}

		public VariableVersionCollection LinkedCollection
		{
			get;
			private set;
		}

		public VariableType VariableType
		{
			get
			{
				// A linked variable's type wins over the collection's type; with neither link the
				// type is null.
				if (ReferenceEquals(LinkedVariable, null))
				{
					if (ReferenceEquals(LinkedCollection, null))
						return null;

					return LinkedCollection.VariableType;
				}

				return LinkedVariable.VariableType;
			}
		}

		// Значение переменной. Может быть null.
		public object Value
		{
			get;
			private set;
		}

		public ConfidenceFactor ConfidenceFactor
		{
			get;
			private set;
		}

		/// <summary>
		/// Short alias that returns ConfidenceFactor.
		/// </summary>
		public ConfidenceFactor CF { get { return ConfidenceFactor; } }

		/// <summary>
		/// Creates an unlinked version: the value must still be non-null, but no type check
		/// applies.
		/// </summary>
		public VariableVersion(object value, ConfidenceFactor confidenceFactor)
			: this(value, confidenceFactor, (Variable)null)
		{
		}

		internal VariableVersion(object value, ConfidenceFactor confidenceFactor, Variable linkedVariable)
		{
			constructLinked(linkedVariable, value);
			construct(value, confidenceFactor);
		}

		internal VariableVersion(object value, ConfidenceFactor confidenceFactor, VariableVersionCollection linkedCollection)
		{
			constructLinked(linkedCollection, value);
			construct(value, confidenceFactor);
		}

		internal VariableVersion(VariableVersion version)
		{
			if (ReferenceEquals(version, null))
				throw new ArgumentNullException("version");

			// Keeps the source's kind of link (its variable if it has one, otherwise its
			// collection, which may be null), and the value and factor pass through the checks
			// again.
			if (!ReferenceEquals(version.LinkedVariable, null))
			{
				constructLinked(version.LinkedVariable, version.Value);
				construct(version.Value, version.ConfidenceFactor);
			}
			else
			{
				constructLinked(version.LinkedCollection, version.Value);
				construct(version.Value, version.ConfidenceFactor);
			}
		}

		internal VariableVersion(VariableVersion version, Variable linkedVariable)
		{
			if (ReferenceEquals(version, null))
				throw new ArgumentNullException("version");

			// Links the copied value to another variable and reruns that variable's type check.
			constructLinked(linkedVariable, version.Value);
			construct(version.Value, version.ConfidenceFactor);
		}

		internal VariableVersion(VariableVersion version, VariableVersionCollection linkedCollection)
		{
			if (ReferenceEquals(version, null))
				throw new ArgumentNullException("version");

			constructLinked(linkedCollection, version.Value);
			construct(version.Value, version.ConfidenceFactor);
		}

		public object Clone()
		{
			return new VariableVersion(this);
		}

		public bool Equals(VariableVersion other)
		{
			return equals(other, version => version.Value, version => version.ConfidenceFactor,
				version => version.VariableType);
		}

		public bool Equals(VariableCustomValue other)
		{
			return equals(other, customValue => customValue.GetValue(),
				customValue => customValue.GetConfidenceFactor(),
				customValue => customValue.GetVariableType());
		}

		public override bool Equals(object obj)
		{
			// VariableVersion is tested before VariableCustomValue; any other object, including
			// null, is unequal.
			VariableVersion otherVersion = obj as VariableVersion;

			if (!ReferenceEquals(otherVersion, null))
				return Equals(otherVersion);

			VariableCustomValue otherCustomValue = obj as VariableCustomValue;

			if (!ReferenceEquals(otherCustomValue, null))
				return Equals(otherCustomValue);

			return false;
		}

		public override int GetHashCode()
		{
			return (Value.GetHashCode() ^ ConfidenceFactor.GetHashCode());
		}
	}
}
