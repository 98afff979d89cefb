/*
 * Implements IDistanceMeasure so a test can choose the answer of each IMeasure<double> member.
 * Each public delegate field backs one explicitly implemented member: when the field is set the
 * member calls it, passing its argument through unchanged, and when it is null the member asks the
 * instance behavior from StubBase for a result, naming itself by a fixed string. Each member reads
 * its field on every call, so fields can be set, changed or cleared between calls.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Moles.Framework;
using Microsoft.Moles.Framework.Stubs;
using Microsoft.Moles.Framework.Behaviors;

namespace PelsaNia.Measures.Moles
{
    /// <summary>
    /// Stub type of PelsaNia.Measures.IDistanceMeasure
    /// </summary>
    [StubClass(typeof(IDistanceMeasure))]
    [DebuggerDisplay("Stub = IDistanceMeasure")]
    [DebuggerNonUserCode]    
    public class SIDistanceMeasure : StubBase, IDistanceMeasure, PelsaNia.ObjectModel.IMeasure<System.Double>
    {
        /// <summary>
        /// Sets the stub of IMeasure`1.get_Name()
        /// </summary>
        public MolesDelegates.Func<System.String> NameGet;
        /// <summary>
        /// Explicit implementation, so Name is reachable only through an IMeasure&lt;double&gt; or
        /// IDistanceMeasure reference, not through an SIDistanceMeasure variable.
        /// </summary>
        string PelsaNia.ObjectModel.IMeasure<System.Double>.Name {
            get {
                // The field is read once into a local, so the delegate tested for null is the same
                // one invoked even if the field changes in between.
                MolesDelegates.Func<System.String> func = this.NameGet;
                if (func != null) {
                    return func();
                } else {
                    // With no delegate, the result comes from the behavior set on this instance;
                    // the string tells that behavior which member is being asked for.
                    IBehavior behavior = ((IBehaved)this).InstanceBehavior;
                    return behavior.Result<SIDistanceMeasure, System.String>(this, "PelsaNia.ObjectModel.IMeasure`1<System.Double>.get_Name");
                }
            }
        }
        /// <summary>
        /// Sets the stub of IMeasure`1.get_ShortName()
        /// </summary>
        public MolesDelegates.Func<System.String> ShortNameGet;
        string PelsaNia.ObjectModel.IMeasure<System.Double>.ShortName {
            get {
                MolesDelegates.Func<System.String> func = this.ShortNameGet;
                if (func != null) {
                    return func();
                } else {
                    IBehavior behavior = ((IBehaved)this).InstanceBehavior;
                    return behavior.Result<SIDistanceMeasure, System.String>(this, "PelsaNia.ObjectModel.IMeasure`1<System.Double>.get_ShortName");
                }
            }
        }
        /// <summary>
        /// Sets the stub of IMeasure`1.ToInvariant(System.Double measureValue)
        /// </summary>
        public MolesDelegates.Func<System.Double, System.Double> ToInvariantDouble;
        double PelsaNia.ObjectModel.IMeasure<System.Double>.ToInvariant(double measureValue) {
            MolesDelegates.Func<System.Double, System.Double> func = this.ToInvariantDouble;
            if (func != null) {
                // The argument reaches the delegate as given; for example a delegate x => x * 100
                // turns 2.5 into 250.
                return func(measureValue);
            } else {
                IBehavior behavior = ((IBehaved)this).InstanceBehavior;
                // The fallback gets only the member name, not measureValue, so a behavior cannot
                // base its answer on the value passed in.
                return behavior.Result<SIDistanceMeasure, System.Double>(this, "PelsaNia.ObjectModel.IMeasure`1<System.Double>.ToInvariant");
            }
        }
        /// <summary>
        /// Sets the stub of IMeasure`1.ToMeasure(System.Double invariantValue)
        /// </summary>
        public MolesDelegates.Func<System.Double, System.Double> ToMeasureDouble;
        double PelsaNia.ObjectModel.IMeasure<System.Double>.ToMeasure(double invariantValue) {
            MolesDelegates.Func<System.Double, System.Double> func = this.ToMeasureDouble;
            if (func != null) {
                // invariantValue passes through unchanged, just as in ToInvariant.
                return func(invariantValue);
            } else {
                IBehavior behavior = ((IBehaved)this).InstanceBehavior;
                return behavior.Result<SIDistanceMeasure, System.Double>(this, "PelsaNia.ObjectModel.IMeasure`1<System.Double>.ToMeasure");
            }
        }
        /// <summary>
        /// Sets the stub of IMeasure`1.ValueIsValid(System.Double measureValue)
        /// </summary>
        public MolesDelegates.Func<System.Double, System.Boolean> ValueIsValidDouble;
        bool PelsaNia.ObjectModel.IMeasure<System.Double>.ValueIsValid(double measureValue) {
            MolesDelegates.Func<System.Double, System.Boolean> func = this.ValueIsValidDouble;
            if (func != null) {
                // A delegate here can make chosen values fail the check, for example x => x >= 0
                // turns -1.0 into false.
                return func(measureValue);
            } else {
                IBehavior behavior = ((IBehaved)this).InstanceBehavior;
                return behavior.Result<SIDistanceMeasure, System.Boolean>(this, "PelsaNia.ObjectModel.IMeasure`1<System.Double>.ValueIsValid");
            }
        }
    }
}
