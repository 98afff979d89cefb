/*
 * Lets a test replace the four static unit getters of DistanceMeasures with delegates returning
 * any IDistanceMeasure, such as an SIDistanceMeasure built in the test. Each setter passes the
 * getter's metadata name and Type.EmptyTypes, which matches a parameterless method; Behavior and
 * the two BehaveAs methods cover getters left unset.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Moles.Framework;
using Microsoft.Moles.Framework.Moles;
using PelsaNia;

namespace PelsaNia.Measures.Moles
{
    // Mole type for PelsaNia.DistanceMeasures
    /// <summary>
    /// Mole type for PelsaNia.DistanceMeasures
    /// </summary>
    [MoleClass(typeof(DistanceMeasures))]
    [DebuggerDisplay("Mole = DistanceMeasures")]
    [DebuggerNonUserCode]
    public sealed class MDistanceMeasures : MoleBase
    {
        /// <summary>
        /// Private since all members are static; the base is told the moled type.
        /// </summary>
        private MDistanceMeasures() : base(typeof(DistanceMeasures)) { }
        public static IMoleBehavior Behavior { set { MoleBehaviors.AttachToType(typeof(DistanceMeasures), value); } }
        public static void BehaveAsCurrent() { Behavior = MoleBehaviors.CurrentProxy; }
        public static void BehaveAsNotImplemented() { Behavior = MoleBehaviors.NotImplemented; }
        /// <summary>
        /// get_Centimetre is the compiled name of the Centimetre property's getter, so setting this
        /// changes what every read of DistanceMeasures.Centimetre yields.
        /// </summary>
        public static MolesDelegates.Func<IDistanceMeasure> CentimetreGet { [MoleMethod("get_Centimetre", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(DistanceMeasures), "get_Centimetre", Type.EmptyTypes); } }
        public static MolesDelegates.Func<IDistanceMeasure> DecimetreGet { [MoleMethod("get_Decimetre", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(DistanceMeasures), "get_Decimetre", Type.EmptyTypes); } }
        public static MolesDelegates.Func<IDistanceMeasure> MetreGet { [MoleMethod("get_Metre", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(DistanceMeasures), "get_Metre", Type.EmptyTypes); } }
        public static MolesDelegates.Func<IDistanceMeasure> MillimetreGet { [MoleMethod("get_Millimetre", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(DistanceMeasures), "get_Millimetre", Type.EmptyTypes); } }
    }
}
