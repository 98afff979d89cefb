using System;

namespace Ralsavel.Shell.Strategics.Custom
{

    /// <summary>
    /// Представляет пользовательскую стратегию. Формула вычисления: max(cf1, cf2) + min(cf1, cf2)
    /// </summary>
    public sealed class IntersectionStrategy4 : IntersectionStrategy
    {
        #region Static Members

        /// <summary>
        /// Имя стратегии.
        /// </summary>
        public const String StrategyName = "Strategy4";

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless so that the strategy can be created without arguments. The name passed to
        /// the base is the public StrategyName constant.
        /// </summary>
        public IntersectionStrategy4() : base(IntersectionStrategy4.StrategyName) { }

        #endregion

        protected override ConfidenceFactor getResult(ConfidenceFactor cf1, ConfidenceFactor cf2)
        {
            // Adding max and min equals cf1 + cf2; ordering the operands does not change the sum.
            // Example: 0.6 and 0.3 give 0.9.
            // The sum is computed on mutable copies and then converted back to ConfidenceFactor.
            // That conversion makes no range check; the result is capped by GetResult in the base class.
            return (ConfidenceFactor)(ConfidenceFactor.Max(cf1, cf2).GetMutableObject() + ConfidenceFactor.Min(cf1, cf2).GetMutableObject());
        }
    }
}
