using System;

namespace Ralsavel.Shell.Strategics
{
    /// <summary>
    /// Представляет тип уверенности.
    /// </summary>
    public sealed class ConfidenceStrategy : System.IEquatable<ConfidenceStrategy>
    {
        #region Fields

        /// <summary>
        /// Backing field for State; its setter also swaps the active aggregation and intersection
        /// strategies, so the two must stay in step.
        /// </summary>
        private ConfidenceStrategyState state;

        #endregion

        #region Properties

        /// <summary>
        /// Получает текущую стратегию нотации коэффициент уверенности.
        /// </summary>
        /// <value>Альтернатива или конъюнкция - <see cref="Ralsavel.Shell.Strategics.ConfidenceFactorNotationStrategy"/></value>
        public IAggregationStrategy AggregationStrategy { get; private set; }

        /// <summary>
        /// Получает стратегию определения уверенности в выражении.
        /// </summary>
        public IIntersectionStrategy IntersectionStrategy { get; private set; }

        /// <summary>
        /// Получает стратегию нотации (альтернативы или конъюнкций) для коэффициента уверенности запроса.
        /// </summary>
        public IAggregationStrategy StatementAggregationStrategy { get; private set; }

        /// <summary>
        /// Получает стратегию определения уверенности запроса.
        /// </summary>
        public IIntersectionStrategy StatementIntersectionStrategy { get; private set; }

        /// <summary>
        /// Получает стратегию нотации (альтернативы или конъюнкций) условия.
        /// </summary>
        public IAggregationStrategy ConditionAggregationStrategy { get; private set; }

        /// <summary>
        /// Получает стратегию определения коэффициента уверенности условия.
        /// </summary>
        public IIntersectionStrategy ConditionIntersectionStrategy { get; private set; }

        /// <summary>
        /// Получает стратегию определения коэффициента уверенности правила.
        /// </summary>
        public IIntersectionStrategy RuleIntersectionStrategy { get; private set; }

        /// <summary>
        /// Получает текущий тип уверенности, т.е. определяет текущую стратегию процесса выполнения операции по определению нотации и коэффициента уверенности.
        /// </summary>
        /// <remarks>Текущая стратегия устанавливается для пересечений между нотациями уверенности на этапе определения итогового
        /// результата коэффициента уверенности результирующего запроса.</remarks>
        public ConfidenceStrategyState State
        {
            get
            {
                return state;
            }
            internal set
            {
                // Only Statement and Condition switch the active strategies. Any other value is
                // stored in state but leaves the previous AggregationStrategy and
                // IntersectionStrategy in effect.
                switch (value)
                {
                    case ConfidenceStrategyState.Statement:
                        AggregationStrategy = StatementAggregationStrategy;
                        IntersectionStrategy = StatementIntersectionStrategy;
                        break;
                    case ConfidenceStrategyState.Condition:
                        AggregationStrategy = ConditionAggregationStrategy;
                        IntersectionStrategy = ConditionIntersectionStrategy;
                        break;
                }

                // Stored after the switch, so State reports the new value only once the active
                // strategies have been selected.
                state = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ConfidenceStrategy"/>.
        /// </summary>
        /// <param name="statementAggregationStrategy">стратегия нотации (альтернативы или конъюнкций) для коэффициента уверенности запроса.</param>
        /// <param name="conditionAggregationStrategy">стратегия нотации (альтернативы или конъюнкций) условия.</param>
        /// <param name="statementIntersectionStrategy">стратегия определения уверенности запроса.</param>
        /// <param name="conditionIntersectionStrategy">стратегия определения уверенности условия.</param>
        /// <param name="ruleIntersectionStrategy">стратегия определения уверенности в консеквент правила.</param>
        /// <exception cref="ArgumentNullException">Один из аргументов - <b>null</b>.</exception>
        public ConfidenceStrategy(
            IAggregationStrategy statementAggregationStrategy,
            IAggregationStrategy conditionAggregationStrategy,
            IIntersectionStrategy statementIntersectionStrategy,
            IIntersectionStrategy conditionIntersectionStrategy,
            IIntersectionStrategy ruleIntersectionStrategy)
        {
            if (Object.ReferenceEquals(statementAggregationStrategy, null))
            {
                throw new ArgumentNullException("statementAggregationStrategy");
            }
            if (Object.ReferenceEquals(conditionAggregationStrategy, null))
            {
                throw new ArgumentNullException("conditionAggregationStrategy");
            }
            if (Object.ReferenceEquals(statementIntersectionStrategy, null))
            {
                throw new ArgumentNullException("statementIntersectionStrategy");
            }
            if (Object.ReferenceEquals(conditionIntersectionStrategy, null))
            {
                throw new ArgumentNullException("conditionIntersectionStrategy");
            }
            if (Object.ReferenceEquals(ruleIntersectionStrategy, null))
            {
                throw new ArgumentNullException("ruleIntersectionStrategy");
            }

            // Every strategy property must be set before State is assigned, because the State
            // setter copies from these properties.
            StatementAggregationStrategy = statementAggregationStrategy;
            ConditionAggregationStrategy = conditionAggregationStrategy;

            StatementIntersectionStrategy = statementIntersectionStrategy;
            ConditionIntersectionStrategy = conditionIntersectionStrategy;
            RuleIntersectionStrategy = ruleIntersectionStrategy;

            // Starts in Statement mode, so Aggregation and Intersection use the statement
            // strategies until State is changed.
            State = ConfidenceStrategyState.Statement;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Возвращает число соответствующее отношению агрегации или аккумуляции (в зависимости от типа уверенности) цифр уверенности.
        /// </summary>
        /// <param name="cf1">Левый коэффициент уверенности.</param>
        /// <param name="cf2">Правый коэффициент уверенности.</param>
        public ConfidenceFactor Aggregation(ConfidenceFactor cf1, ConfidenceFactor cf2)
        {
            // Delegates to whichever aggregation strategy the current State selected, so the same
            // call gives different results in Statement and Condition modes.
            return AggregationStrategy.Aggregation(cf1,cf2);
        }

        /// <summary>
        /// Возвращает результат уверенности коэффициента уверенности.
        /// </summary>
        /// <param name="cf1">Левый коэффициент уверенности.</param>
        /// <param name="cf2">Правый коэффициент уверенности.</param>
        /// <returns>Результат уверенности.</returns>
        public ConfidenceFactor Intersection(ConfidenceFactor cf1, ConfidenceFactor cf2)
        {
            // Like Aggregation, this depends on the current State.
            return IntersectionStrategy.Intersection(cf1, cf2);
        }

        /// <summary>
        /// Возвращает результат уверенности коэффициента уверенности.
        /// </summary>
        /// <param name="cf1">Левый коэффициент уверенности.</param>
        /// <param name="cf2">Правый коэффициент уверенности.</param>
        /// <returns>Результат уверенности.</returns>
        /// <remarks>Метод использует стратегию пересечения уверенности из используемого <seealso cref="RuleIntersectionStrategy" />.</remarks>
        public ConfidenceFactor RuleIntersection(ConfidenceFactor cf1, ConfidenceFactor cf2)
        {
            // Always uses the rule strategy, whatever the current State.
            return RuleIntersectionStrategy.Intersection(cf1, cf2);
        }

        // См. IEquatable(T).
        public Boolean Equals(ConfidenceStrategy other)
        {
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }

            // Equality is by reference identity of the five configured strategies. Two instances
            // built from equal but distinct strategy objects are not equal. State is ignored, so
            // instances in different modes can still compare equal.
            return Object.ReferenceEquals(ConditionAggregationStrategy, other.ConditionAggregationStrategy)
            && Object.ReferenceEquals(ConditionIntersectionStrategy, other.ConditionIntersectionStrategy)
            && Object.ReferenceEquals(RuleIntersectionStrategy, other.RuleIntersectionStrategy)
            && Object.ReferenceEquals(StatementAggregationStrategy, other.StatementAggregationStrategy)
            && Object.ReferenceEquals(StatementIntersectionStrategy, other.StatementIntersectionStrategy);
        }

        // См. Object.Equals().
        public override Boolean Equals(Object obj)
        {
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // The as cast yields null for any other type, which makes Equals return false.
            var strategy = obj as ConfidenceStrategy;

            return !Object.ReferenceEquals(strategy, null) && Equals(strategy);
        }

        // См. Object.GetHashCode().
        public override Int32 GetHashCode()
        {
            // Combines the same five strategies that Equals compares and leaves out State, keeping
            // equal instances hashing alike. The constructor rejects null strategies, so none of
            // these calls meet null.
            return ConditionAggregationStrategy.GetHashCode() ^ ConditionIntersectionStrategy.GetHashCode() ^ RuleIntersectionStrategy.GetHashCode()
                    ^ StatementAggregationStrategy.GetHashCode() ^ StatementIntersectionStrategy.GetHashCode();
        }

        #endregion
    }
}
