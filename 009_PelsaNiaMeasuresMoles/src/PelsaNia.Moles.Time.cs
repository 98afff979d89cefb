/*
 * Offers only type-wide control over Time: Behavior attaches a fallback to the Time type, and the
 * two BehaveAs methods set it to the current proxy or to not-implemented. No per-member delegate
 * setters are declared, so Time calls are shaped only through that behavior.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Moles.Framework;
using Microsoft.Moles.Framework.Moles;
using PelsaNia;

namespace PelsaNia.Measures.Moles
{
    // Mole type for PelsaNia.Time
    /// <summary>
    /// Mole type for PelsaNia.Time
    /// </summary>
    [MoleClass(typeof(Time))]
    [DebuggerDisplay("Mole = Time")]
    [DebuggerNonUserCode]
    public sealed class MTime : MoleBase
    {
        private MTime() : base(typeof(Time)) { }
        public static IMoleBehavior Behavior { set { MoleBehaviors.AttachToType(typeof(Time), value); } }
        public static void BehaveAsCurrent() { Behavior = MoleBehaviors.CurrentProxy; }
        public static void BehaveAsNotImplemented() { Behavior = MoleBehaviors.NotImplemented; }
    }
}
