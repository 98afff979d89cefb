using System;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Shell.Inference
{
    /// <summary>
    /// Предоставляет параметры поиска циклов в логическом выводе. Класс не
    /// наследуется.
    /// </summary>
    public sealed class CircularityParameters
    {
        /// <summary>
        /// Получает минимально необходимое количество выполнений правила базы знаний
        /// для обнаружения цикла.
        /// </summary>
        public int CircularityThreshold { get; private set; }
        /// <summary>
        /// Получает максимально допустимый размер согласованной группы выполнения 
        /// правил для обнаружения цикла.
        /// </summary>
        public int MaxGroupLengthThreshold { get; private set; }
        /// <summary>
        /// Возвращает значение, определяющее, задан ли параметр
        /// <see cref="MaxGroupLengthThreshold"/>.
        /// </summary>
        public bool IsLengthThresholdSet { get { return (MaxGroupLengthThreshold > 0); } }
        /// <summary>
        /// Возвращает значение, определяющее, требуется ли поиск циклов в протоколе логического 
        /// вывода.
        /// </summary>
        public bool IsCircularityFindRequired { get { return (CircularityThreshold != 0); } }
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CircularityParameters"/>
        /// <paramref>по заданным параметрам</paramref>.
        /// </summary>
        /// <param name="circularityThreshold">Минимально необходимое количество выполнений правила базы знаний
        /// для обнаружения цикла.</param>
        /// <param name="maxGroupLengthThreshold">Максимально допустимый размер согласованной группы выполнения 
        /// правил для обнаружения цикла.</param>
        /// <exception cref="ArgumentOutOfRangeException">Недопустимое значение параметра 
        /// <paramref>circularityThreshold</paramref>.
        /// <para>- ИЛИ -</para>
        /// Недопустимое значение параметра <paramref>maxGroupLengthThreshold</paramref>.</exception>
        public CircularityParameters(int circularityThreshold = 0, int maxGroupLengthThreshold = 0)
        {
            // Range rules live in KnowledgeRules. The default of 0 passes as "search off", because
            // IsCircularityFindRequired tests against 0.
            if (!KnowledgeRules.CircularityThresholdIsValid(circularityThreshold))
            {
                throw new ArgumentOutOfRangeException("circularityThreshold");
            }
            // A value of 0 means no cap on group length; see IsLengthThresholdSet.
            if (!KnowledgeRules.MaxGroupLengthThresholdIsValid(maxGroupLengthThreshold))
            {
                throw new ArgumentOutOfRangeException("maxGroupLengthThreshold");
            }
            // Both values are fixed after construction, so one instance can be shared between
            // searches.
            this.CircularityThreshold = circularityThreshold;
            this.MaxGroupLengthThreshold = maxGroupLengthThreshold;
        }
    }
}
