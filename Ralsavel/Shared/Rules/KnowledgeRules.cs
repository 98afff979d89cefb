using System;

namespace Ralsavel.Shared.Rules
{
    /// <summary>
    /// Provides rule functions of metadata items "Базы знаний ИЭМП".
    /// </summary>
    public static class KnowledgeRules
    {
        #region Constants.

        /// <summary>
        /// Специфицирует значение по умолчанию. Значением по умолчанию описывается значение, при котором переменная считается не содержащей ни одного значения.
        /// </summary>
        /// <remarks>
        /// Любое другое значение, не совпадающее со значением по умолчанию, требует инициализации.
        /// </remarks>
        public const long DefaultPriority = 0;

        public const long UnlimitedMaxSetCount = 0;

        public const long UnlimitedMaxRollbackCount = 0;
        #endregion

        /// <summary>
        /// Specifies using rule for knowledge name.
        /// </summary>
        public static bool NameIsValid(string name)
        {
            // Besides the identifier rules, a single space anywhere makes the name invalid.
            return IdentifierRules.IdentifierIsValid(name) && name.IndexOf(' ') < 0;
        }

        /// <summary>
        /// Specifies using rule for knowledge name.
        /// </summary>
        public static void ValidateName(string name)
        {
            if (!KnowledgeRules.NameIsValid(name))
                throw new RalsavelBaseException("InvalidKnowledgeName", String.Format("Знание имеет некорректное имя \"{0}\".", name));
        }

        /// <summary>
        /// Специфицирует правила для пороговых значений количества версий в знании.
        /// </summary>
        /// <param name="versionsCount">Пороговое значение количества версий в знании.</param>
        /// <returns>True или false в зависимости от выполнения правила для указанного порогового значения.</returns>
        public static bool VersionsCountThresholdIsValid(long versionsCount)
        {
            return versionsCount >= 0;
        }

        /// <summary>
        /// Specifies using rule for knowledge confidence factor threshold.
        /// </summary>
        public static bool ConfidenceFactorThresholdIsValid(ConfidenceFactor value)
        {
            // The default confidence factor passes even when IsValid would reject it.
            return value == MetadataRules.DefaultConfidenceFactor ||  value.IsValid();
        }

        /// <summary>
        /// Specifies rule of inferring circularity threshold.
        /// </summary>
        /// <param name="circularityThreshold">Inferring circularity threshold value to validate.</param>
        /// <returns>Returns result of rule validation by specified circularity threshold value.</returns>
        public static bool CircularityThresholdIsValid(int circularityThreshold)
        {
            // 1 and negative values are rejected; 0 is accepted alongside values of 2 and above.
            return circularityThreshold >= 2 || circularityThreshold == 0;
        }

        /// <summary>
        /// Specifies rule of max lenght threshold to group statement in inference process.
        /// </summary>
        /// <param name="maxGroupLengthThreshold">Max lenght threshold value to group statement in inference process to validate.</param>
        /// <returns>Returns result of rule validation by specified max lenght threshold value to group statement in inference process.</returns>
        public static bool MaxGroupLengthThresholdIsValid(int maxGroupLengthThreshold)
        {
            return maxGroupLengthThreshold >= 0;
        }

        /// <summary>
        /// Specifies using rule for knowledge started max set count threshold.
        /// </summary>
        public static bool MaxSetCountIsValid(long maxSetCount)
        {
            // Same as maxSetCount >= 0; 0 means no limit.
            return maxSetCount == UnlimitedMaxSetCount || maxSetCount > UnlimitedMaxSetCount;
        }

        /// <summary>
        /// Specifies using rule for knowledge started max rollback count threshold.
        /// </summary>
        public static bool MaxRollbackCountIsValid(long maxRollbackCount)
        {
            // Same as maxRollbackCount >= 0; 0 means no limit.
            return maxRollbackCount == UnlimitedMaxRollbackCount || maxRollbackCount > UnlimitedMaxRollbackCount;
        }
    }
}
