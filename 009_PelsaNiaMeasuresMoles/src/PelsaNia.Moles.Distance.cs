/*
 * Lets a test swap the static members of Distance (its four factory methods, arithmetic and
 * comparison operators, and ValueIsValid) for delegates of its own. Each setter hands its delegate
 * to MoleRuntime.SetMolePublicStatic together with the real method's metadata name and parameter
 * types, so the runtime can single out one overload to detour. The class holds no state: every
 * setting is kept by the Moles runtime, and setters are write-only, so nothing set can be read
 * back here. Behavior, BehaveAsCurrent and BehaveAsNotImplemented decide what happens to Distance
 * members given no delegate.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Moles.Framework;
using Microsoft.Moles.Framework.Moles;
using PelsaNia;

namespace PelsaNia.Measures.Moles
{
    // Mole type for PelsaNia.Distance
    /// <summary>
    /// Mole type for PelsaNia.Distance
    /// </summary>
    [MoleClass(typeof(Distance))]
    [DebuggerDisplay("Mole = Distance")]
    [DebuggerNonUserCode]
    public sealed class MDistance : MoleBase
    {
        /// <summary>
        /// Private because every member is static and the class is never built; the base
        /// constructor is only told which type is moled.
        /// </summary>
        private MDistance() : base(typeof(Distance)) { }
        /// <summary>
        /// Operators are reached by their metadata names, here op_Addition for +; the Type array
        /// picks the (Distance, Distance) overload so no other op_Addition is touched.
        /// </summary>
        public static MolesDelegates.Func<Distance, Distance, Distance> AdditionOpDistanceDistance { [MoleMethod("op_Addition", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Addition", new Type[] { typeof(Distance), typeof(Distance) }); } }
        /// <summary>
        /// Write-only: attaches a fallback behavior to the Distance type as a whole, used for
        /// members that have no delegate set.
        /// </summary>
        public static IMoleBehavior Behavior { set { MoleBehaviors.AttachToType(typeof(Distance), value); } }
        /// <summary>
        /// Points the fallback at MoleBehaviors.CurrentProxy, so unset members follow whatever
        /// behavior the Moles runtime holds as current when they are called.
        /// </summary>
        public static void BehaveAsCurrent() { Behavior = MoleBehaviors.CurrentProxy; }
        /// <summary>
        /// Uses MoleBehaviors.NotImplemented as the fallback, so any Distance call a test forgot to
        /// set up fails instead of quietly returning.
        /// </summary>
        public static void BehaveAsNotImplemented() { Behavior = MoleBehaviors.NotImplemented; }
        /// <summary>
        /// The four CreateIn setters share one shape: a double in, a Distance out, each detouring
        /// one factory by its own name with a single double parameter.
        /// </summary>
        public static MolesDelegates.Func<double, Distance> CreateInCentimetreDouble { [MoleMethod("CreateInCentimetre", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "CreateInCentimetre", new Type[] { typeof(double) }); } }
        public static MolesDelegates.Func<double, Distance> CreateInDecimetreDouble { [MoleMethod("CreateInDecimetre", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "CreateInDecimetre", new Type[] { typeof(double) }); } }
        public static MolesDelegates.Func<double, Distance> CreateInMetreDouble { [MoleMethod("CreateInMetre", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "CreateInMetre", new Type[] { typeof(double) }); } }
        public static MolesDelegates.Func<double, Distance> CreateInMillimetreDouble { [MoleMethod("CreateInMillimetre", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "CreateInMillimetre", new Type[] { typeof(double) }); } }
        /// <summary>
        /// Two setters target op_Division; only the Type array tells Distance/Distance apart from
        /// Distance/double, so the types listed must match the real overload exactly or the wrong
        /// one is detoured.
        /// </summary>
        public static MolesDelegates.Func<Distance, Distance, Distance> DivisionOpDistanceDistance { [MoleMethod("op_Division", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Division", new Type[] { typeof(Distance), typeof(Distance) }); } }
        public static MolesDelegates.Func<Distance, double, Distance> DivisionOpDistanceDouble { [MoleMethod("op_Division", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Division", new Type[] { typeof(Distance), typeof(double) }); } }
        /// <summary>
        /// The six comparison setters take two Distance values and return bool; each must be set on
        /// its own, as setting == does not change !=, &lt; or &lt;=.
        /// </summary>
        public static MolesDelegates.Func<Distance, Distance, bool> EqualityOpDistanceDistance { [MoleMethod("op_Equality", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Equality", new Type[] { typeof(Distance), typeof(Distance) }); } }
        public static MolesDelegates.Func<Distance, Distance, bool> GreaterThanOpDistanceDistance { [MoleMethod("op_GreaterThan", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_GreaterThan", new Type[] { typeof(Distance), typeof(Distance) }); } }
        public static MolesDelegates.Func<Distance, Distance, bool> GreaterThanOrEqualOpDistanceDistance { [MoleMethod("op_GreaterThanOrEqual", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_GreaterThanOrEqual", new Type[] { typeof(Distance), typeof(Distance) }); } }
        public static MolesDelegates.Func<Distance, Distance, bool> InequalityOpDistanceDistance { [MoleMethod("op_Inequality", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Inequality", new Type[] { typeof(Distance), typeof(Distance) }); } }
        public static MolesDelegates.Func<Distance, Distance, bool> LessThanOpDistanceDistance { [MoleMethod("op_LessThan", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_LessThan", new Type[] { typeof(Distance), typeof(Distance) }); } }
        public static MolesDelegates.Func<Distance, Distance, bool> LessThanOrEqualOpDistanceDistance { [MoleMethod("op_LessThanOrEqual", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_LessThanOrEqual", new Type[] { typeof(Distance), typeof(Distance) }); } }
        /// <summary>
        /// Three setters target op_Multiply; since (Distance, double) and (double, Distance) are
        /// different signatures, scaling with the number on the right and on the left must be
        /// detoured separately.
        /// </summary>
        public static MolesDelegates.Func<Distance, Distance, Distance> MultiplyOpDistanceDistance { [MoleMethod("op_Multiply", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Multiply", new Type[] { typeof(Distance), typeof(Distance) }); } }
        public static MolesDelegates.Func<Distance, double, Distance> MultiplyOpDistanceDouble { [MoleMethod("op_Multiply", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Multiply", new Type[] { typeof(Distance), typeof(double) }); } }
        public static MolesDelegates.Func<double, Distance, Distance> MultiplyOpDoubleDistance { [MoleMethod("op_Multiply", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Multiply", new Type[] { typeof(double), typeof(Distance) }); } }
        public static MolesDelegates.Func<Distance, Distance, Distance> SubtractionOpDistanceDistance { [MoleMethod("op_Subtraction", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "op_Subtraction", new Type[] { typeof(Distance), typeof(Distance) }); } }
        /// <summary>
        /// Replaces the static check on a raw double, so a test can force any value, such as -1.0,
        /// to count as valid or invalid.
        /// </summary>
        public static MolesDelegates.Func<double, bool> ValueIsValidDouble { [MoleMethod("ValueIsValid", MoleBindingFlags.Public | MoleBindingFlags.Static)] set { MoleRuntime.SetMolePublicStatic(value, typeof(Distance), "ValueIsValid", new Type[] { typeof(double) }); } }
    }
}
