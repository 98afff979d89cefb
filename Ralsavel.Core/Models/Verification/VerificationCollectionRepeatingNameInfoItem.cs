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
        /// Инициализирует новый экземпляр по повторяющемуся имени и количеству его повторений.
        /// </summary>
        /// <param name="repeatingName">Имя сущности, которое было повторено несколько раз.</param>
        /// <param name="repeatCount">Количество дубликатов имени.</param>
        /// <param name="objectData">Данные объекта, которому принадлежит коллекция.</param>
        /// <param name="reason">Обоснование причины проблемы.</param>
        public VerificationCollectionRepeatingNameInfoItem(string repeatingName, int repeatCount,
                                                           ModelObjectData objectData = null, string reason = null)
            : base(GetMessage(repeatingName, repeatCount), objectData, reason)
        {
            this.repeatingName = repeatingName;
            this.repeatCount = repeatCount;
        }



        /// <summary>
        /// Builds the message from the repeated name and the number of times it repeats.
        /// </summary>
        [ContractVerification(false)]
        public static string GetMessage(string repeatingName, int repeatCount)
        {
            Contract.Requires<ArgumentOutOfRangeException>(RepeatingNameIsValid(repeatingName));
            Contract.Requires<ArgumentOutOfRangeException>(RepeatCountIsValid(repeatCount));

            return String.Format("Имя \"{0}\" повторяется в коллекции {1} раз(а).", repeatingName, repeatCount);
        }



        /// <summary>
        /// Проверяет корректность значения имени повторяющейся сущности.
        /// </summary>
        /// <param name="repeatingName">Проверяемое имя сущности.</param>
        public static bool RepeatingNameIsValid(string repeatingName)
        {
            return repeatingName != null;
        }



        /// <summary>
        /// Проверяет корректность значения количества дубликатов имени.
        /// </summary>
        /// <param name="repeatCount">Проверяемое количество дубликатов.</param>
        public static bool RepeatCountIsValid(int repeatCount)
        {
            // A name is repeated only when it occurs at least twice.
            return repeatCount > 1;
        }


        private readonly string repeatingName;
        private readonly int repeatCount;
    }
}
