/*
 * Offers only type-wide control over Angle: Behavior attaches a fallback to the Angle type,
 * BehaveAsCurrent chooses the current proxy and BehaveAsNotImplemented the not-implemented
 * behavior. No setters for single Angle members are declared here.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Moles.Framework;
using Microsoft.Moles.Framework.Moles;
using PelsaNia;

namespace PelsaNia.Measures.Moles
{
    // Mole type for PelsaNia.Angle
    /// <summary>
    /// Mole type for PelsaNia.Angle
    /// </summary>
    [MoleClass(typeof(Angle))]
    [DebuggerDisplay("Mole = Angle")]
    [DebuggerNonUserCode]
    public sealed class MAngle : MoleBase
    {
        /// <summary>
        /// Private because the class carries only static members; the base is told that Angle is
        /// the moled type.
        /// </summary>
        private MAngle() : base(typeof(Angle)) { }
        public static IMoleBehavior Behavior { set { MoleBehaviors.AttachToType(typeof(Angle), value); } }
        public static void BehaveAsCurrent() { Behavior = MoleBehaviors.CurrentProxy; }
        public static void BehaveAsNotImplemented() { Behavior = MoleBehaviors.NotImplemented; }
    }
}
