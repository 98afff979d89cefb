/*
 * Holds a value and a confidence factor that are fixed at construction. A version is linked to
 * either a variable or a version collection, never both, and it takes its VariableType from that
 * link. Each constructor sets the link first, then the value and factor, and copy constructors
 * reuse another version's value and factor. Equality with another version or with a custom value
 * goes through one helper: it checks that the types are compatible, compares confidence factors
 * using ConfidenceFactor.Precision, converts values across assignable types, then requires the
 * same runtime type and equal values.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.Console;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Metadata;
using Ralsavel.Shell.Transactions;

namespace Ralsavel.Shell
{
    public sealed class VariableVersion : IEquatable<VariableVersion>, IEquatable<VariableCustomValue>, ICloneable
    {
        /// <summary>
        /// The public constructor sets no link, so VariableType stays null for this version.
        /// </summary>
        public VariableVersion(object value, ConfidenceFactor confidenceFactor)
        {
            this.construct(value, confidenceFactor);
        }



        internal VariableVersion(object value, ConfidenceFactor confidenceFactor, Variable linkedVariable)
        {
            this.constructLinked(linkedVariable, value);

            this.construct(value, confidenceFactor);
        }

        internal VariableVersion(object value, ConfidenceFactor confidenceFactor, VariableVersionCollection linkedCollection)
        {
            this.constructLinked(linkedCollection, value);

            this.construct(value, confidenceFactor);
        }



        /// <summary>
        /// Copies the value and factor but not the link, so the copy's VariableType is null; Clone
        /// relies on this constructor.
        /// </summary>
        internal VariableVersion(VariableVersion version)
        {
            this.construct(version.Value, version.ConfidenceFactor);
        }

        /// <summary>
        /// Copy relinked to a variable or, in the next overload, to a collection, keeping the
        /// source's value and factor.
        /// </summary>
        internal VariableVersion(VariableVersion version, Variable linkedVariable)
        {
            this.constructLinked(linkedVariable, version.Value);

            this.construct(version.Value, version.ConfidenceFactor);
        }

        internal VariableVersion(VariableVersion version, VariableVersionCollection linkedCollection)
        {
            this.constructLinked(linkedCollection, version.Value);

            this.construct(version.Value, version.ConfidenceFactor);
        }



        /// <summary>
        /// Each overload sets its own link and nulls the other, which keeps a version linked to at
        /// most one owner.
        /// </summary>
        private void constructLinked(Variable linkedVariable, object value)
        {
            this.LinkedVariable = linkedVariable;
            this.LinkedCollection = null;
        }

        private void constructLinked(VariableVersionCollection linkedCollection, object value)
        {
            this.LinkedVariable = null;
            this.LinkedCollection = linkedCollection;
        }



        private void construct(object value, ConfidenceFactor confidenceFactor)
        {
            this.Value = value;
            this.ConfidenceFactor = confidenceFactor;
        }



        // Методы проверки равенства
        private bool equals<T>(T other, Func<T, object> getValue, Func<T, ConfidenceFactor> getConfidenceFactor, Func<T, VariableType> getVariableType)
            where T : class
        {
            // Returns false for a null other, for incompatible types, for confidence factors that
            // differ beyond Precision, for different runtime types after conversion, or for
            // unequal values. The accessor delegates let this single body serve both versions and
            // custom values.
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }

            bool shouldConvertOther;
            bool shouldConvertThis;
            // variableTypeEquals also reports which side must be converted into the other's type
            // before the values are compared.
            if (!variableTypeEquals(other != null ? getVariableType(other) : null, this.VariableType, out shouldConvertOther, out shouldConvertThis))
            {
                return false;
            }

            if (!getConfidenceFactor(other).Equals(this.ConfidenceFactor, ConfidenceFactor.Precision))
            {
                return false;
            }

            object otherValue = getValue(other);
            object thisValue = this.Value;

            if (other != null && shouldConvertOther)
            {
                // The other value goes through this version's type converter, so it ends up in
                // this type.
                otherValue = this.VariableType.Converter(otherValue);
            }

            if (shouldConvertThis)
            {
                // This value goes through the other side's converter. When the keywords match,
                // both flags are set and each side is converted by the opposite converter.
                thisValue = getVariableType(other).Converter(thisValue);
            }

            // Runtime types must match exactly after conversion; for example, a boxed int 1 and a
            // long 1 fail here. The values are then compared with the other value's Equals.
            if (!otherValue.GetType().Equals(thisValue.GetType()))
            {
                return false;
            }

            if (!otherValue.Equals(thisValue))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rules in order: the same reference, including both null, is compatible with no
        /// conversion. An ordinal match of DefaultTypeKeyword converts both ways. If type 2's
        /// AssignableFrom contains type 1's keyword, only side 1 is converted to 2, and the reverse
        /// case converts only side 2 to 1. Anything else, including exactly one null, fails.
        /// </summary>
        private static bool variableTypeEquals(VariableType variableType1, VariableType variableType2, out bool shouldConvert1to2, out bool shouldConvert2to1)
        {
            shouldConvert1to2 = false;
            shouldConvert2to1 = false;

            if (object.ReferenceEquals(variableType1, variableType2))
            {
                return true;
            }

            if (!object.ReferenceEquals(variableType1, null) && !object.ReferenceEquals(variableType2, null))
            {
                if (variableType1.DefaultTypeKeyword.Equals(variableType2.DefaultTypeKeyword, StringComparison.Ordinal))
                {
                    shouldConvert1to2 = true;
                    shouldConvert2to1 = true;
                    return true;
                }
                else if (VariableType.ContainsType(variableType2.AssignableFrom, variableType1.DefaultTypeKeyword))
                {
                    shouldConvert1to2 = true;
                    return true;
                }
                else if (VariableType.ContainsType(variableType1.AssignableFrom, variableType2.DefaultTypeKeyword))
                {
                    shouldConvert2to1 = true;
                    return true;
                }
            }

            return false;
        }



        #region Свойства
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



        /// <summary>
        /// Derived from the link: the variable's type first, then the collection's, otherwise null.
        /// </summary>
        public VariableType VariableType
        {
            get
            {
                return this.LinkedVariable != null ? this.LinkedVariable.VariableType :
                    this.LinkedCollection != null ? this.LinkedCollection.VariableType : null;
            }
        }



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
        /// Short alias for ConfidenceFactor; VariableVersionCollection uses it in its comparisons
        /// and ordering.
        /// </summary>
        public ConfidenceFactor CF
        {
            get { return this.ConfidenceFactor; }
        }
        #endregion



        #region IEquatable<VariableVersion>
        public bool Equals(VariableVersion other)
        {
            return this.equals(other, getVersionValue, getVersionConfidenceFactor, getVersionVariableType);
        }
        #endregion



        #region IEquatable<VariableCustomValue>
        public bool Equals(VariableCustomValue other)
        {
            return this.equals(other, getCustomValue, getCustomConfidenceFactor, getCustomVariableType);
        }
        #endregion



        #region object
        /// <summary>
        /// VariableVersion is sealed, so any other object, including a VariableCustomValue, becomes
        /// null here and compares as unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as VariableVersion);
        }

        /// <summary>
        /// Combines the value's hash and the factor's hash with XOR; the link and type play no
        /// part.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return this.Value.GetHashCode() ^ this.ConfidenceFactor.GetHashCode();
            }
        }
        #endregion



        #region ICloneable
        /// <summary>
        /// Clone uses the copy constructor, so the clone carries no link and its VariableType is
        /// null.
        /// </summary>
        public object Clone()
        {
            return new VariableVersion(this);
        }
        #endregion



        /// <summary>
        /// Accessors passed to the shared equals helper; the custom-value accessors call
        /// VariableCustomValue's getter methods.
        /// </summary>
        static object getVersionValue(VariableVersion version)
        {
            return version.Value;
        }

        static ConfidenceFactor getVersionConfidenceFactor(VariableVersion version)
        {
            return version.ConfidenceFactor;
        }

        static VariableType getVersionVariableType(VariableVersion version)
        {
            return version.VariableType;
        }

        static object getCustomValue(VariableCustomValue customValue)
        {
            return customValue.GetValue();
        }

        static ConfidenceFactor getCustomConfidenceFactor(VariableCustomValue customValue)
        {
            return customValue.GetConfidenceFactor();
        }

        static VariableType getCustomVariableType(VariableCustomValue customValue)
        {
            return customValue.GetVariableType();
        }
    }
}
