using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет информацию о повторяющихся именах в коллекции сущностей.
    /// </summary>
    [Serializable]
    public sealed class VerificationCollectionRepeatingNameInfoItem: VerificationInfoItem
    {

        /// <summary>
        /// Возвращает имя сущности, которое было повторено несколько раз.
        /// </summary>
        public string RepeatingName
        {
            get { return repeatingName; }
        }
        /// <summary>
        /// Возвращает количество дубликатов имени.
        /// </summary>
        public int RepeatCount
        {
            get { return repeatCount; }
        }



        /// <summary>
        /// Builds the message from the repeated name and the number of times it repeats.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(string repeatingName, int repeatCount)
        {
            return default(string);
        }



        /// <summary>
        /// Проверяет корректность значения имени повторяющейся сущности.
        /// </summary>
        /// <param name="repeatingName">Проверяемое имя сущности.</param>
        public static bool RepeatingNameIsValid(string repeatingName)
        {
            return default(bool);
        }



        /// <summary>
        /// Проверяет корректность значения количества дубликатов имени.
        /// </summary>
        /// <param name="repeatCount">Проверяемое количество дубликатов.</param>
        public static bool RepeatCountIsValid(int repeatCount)
        {
            return default(bool);
        }


        private readonly string repeatingName;
        private readonly int repeatCount;
    }
}
