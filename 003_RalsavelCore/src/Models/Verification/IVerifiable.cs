using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Представляет интерфейс классов, содержащих элементы, которые могут изменяться внешним кодом.
    /// </summary>
    [ContractClass(typeof(IVerifiableContract))]
    internal interface IVerifiable
    {
        /// <summary>
        /// Проверяет содержимое объекта на наличие изменений.
        /// </summary>
        /// <param name="arguments">Информация об основании, необходимая для проверки.</param>
        /// <returns>Тип изменения.</returns>
        VerificationChangesType Verify(VerificationArguments arguments);
    }

    /// <summary>
    /// Contract class for IVerifiable; the preconditions here apply to every implementation.
    /// </summary>
    [ContractClassFor(typeof(IVerifiable))]
    abstract class IVerifiableContract : IVerifiable
    {
        public VerificationChangesType Verify(VerificationArguments arguments) {
            // Every implementation of Verify requires non-null arguments.
            Contract.Requires(arguments != null);
            return default(VerificationChangesType);
        }
    }
}
