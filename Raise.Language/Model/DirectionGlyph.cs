/*
 * Wraps one DirectionType value as a glyph whose type name is "Direction" and whose string value
 * is the name of the enum member. The enum value is kept as well, so Value returns it typed. Code
 * contracts require a defined DirectionType member when the glyph is built, and the invariant
 * states the same rule for the stored field.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    /// <summary>
    /// Direction glyph used to store the direction state.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "No control issue.")]
    public sealed class DirectionGlyph : Glyph
    {
        /// <summary>
        /// Name of the DirectionGlyph type.
        /// </summary>
        public const string Name = "Direction";

        private readonly DirectionType directionType;

        /// <summary>
        /// The base constructor runs before this body, so the glyph's string value is computed from
        /// the argument by the static helper rather than from the field. For example, a member
        /// named Left becomes the value "Left".
        /// </summary>
        internal DirectionGlyph(DirectionType directionType)
            : base(Name, getDirectionTypeString(directionType))
        {
            Contract.Requires(Enum.IsDefined(typeof(DirectionType), directionType));

            this.directionType = directionType;
        }

        private static string getDirectionTypeString(DirectionType directionType)
        {
            Contract.Requires(Enum.IsDefined(typeof(DirectionType), directionType));
            Contract.Ensures(Contract.Result<string>() != null);

            // Enum.GetName returns null for a value that has no named member. That is why the
            // precondition demands a defined value before a non-null result can be promised.
            var resultingString = Enum.GetName(typeof(DirectionType), directionType);

            return resultingString;
        }

        /// <summary>
        /// Gets the value associated with this Direction object.
        /// </summary>
        public DirectionType Value
        {
            get
            {
                Contract.Ensures(Enum.IsDefined(typeof(DirectionType), Contract.Result<DirectionType>()));

                var result = this.directionType;
                return result;
            }
        }
        
        [ContractInvariantMethod]
        [SuppressMessage(
            "Microsoft.Contracts",
            "CC1036:ObjectInvariantMethodShouldBeProtectedAndParameterlessAndVoid",
            Justification = "Hides inherited method.")]
        private new void ObjectInvariant()
        {
            // Holds because the constructor's precondition and the readonly field leave no later
            // path to change the value.
            Contract.Invariant(
                Enum.IsDefined(typeof(DirectionType), this.directionType));
        }
    }
}
