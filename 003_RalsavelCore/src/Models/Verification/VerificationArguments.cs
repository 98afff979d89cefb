using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Предоставляет аргументы операции верификации.
    /// </summary>
    public sealed class VerificationArguments
    {

        /// <summary>
        /// Возвращает корневой верифицируемый объект.
        /// </summary>
        public IVerifiableRoot VerifiableRoot
        {
            get { return verifiableRoot; }
        }

        /// <summary>
        /// Возвращает владельца внутреннего верифицируемого объекта.
        /// </summary>
        public IVerifiable VerifiableParent
        {
            get { return verifiableParent; }
        }



        /// <summary>
        /// The parent identifies the owner of the inner object being verified.
        /// </summary>
        public VerificationArguments(IVerifiableRoot verifiableRoot, IVerifiable verifiableParent)
        {
        }

        /// <summary>
        /// This overload is for the root object, so it has no parent.
        /// </summary>
        public VerificationArguments(IVerifiableRoot verifiableRoot)
        {
        }

        private readonly IVerifiableRoot verifiableRoot;
        private readonly IVerifiable verifiableParent;
        /// <summary>
        /// Errors and warnings are kept in separate lists, and GetItems chooses between them by
        /// item type.
        /// </summary>
        private readonly List<VerificationArgumentItem> errors = new List<VerificationArgumentItem>();
        private readonly List<VerificationArgumentItem> warnings = new List<VerificationArgumentItem>();

        /// <summary>
        /// Получает список аргументов, соответствующих заданному типу
        /// результата верификации.
        /// </summary>
        /// <param name="itemType">Тип получаемого списка аргументов.</param>
        /// <returns>
        /// <para>
        /// Если задан тип результата <see cref="VerificationItemType.Error" />, 
        /// то возвращает список аргументов, соответствующих критическим ошибкам.
        /// </para>
        /// <para>
        /// Если задан тип результата <see cref="VerificationItemType.Warning" />, 
        /// то возвращает список аргументов, соответствующих некритическим предупреждениям.
        /// </para>
        /// </returns>
        [ContractVerification(true)]
        private List<VerificationArgumentItem> getItems(VerificationItemType itemType)
        {
            // Only the Error and Warning item types have a list.
            return default(List<VerificationArgumentItem>);
        }



        [ContractVerification(true)]
        private static IEnumerable<VerificationResultItem> getResultItems(IEnumerable<VerificationArgumentItem> items)
        {
            // The sequence of items must not be null; it is converted into result items.
            Contract.Requires(items != null);
            return default(IEnumerable<VerificationResultItem>);
        }



        /// <summary>
        /// Возвращает признак наличия аргументов операции верификации.
        /// </summary>
        public bool HasItems
        {
            // This is true if either list has at least one entry.
            get { return errors.Count != 0 || warnings.Count != 0; }
        }

        /// <summary>
        /// Возвращает количество аргументов операции верификации, 
        /// соответствующих заданному типу результата верификации.
        /// </summary>
        /// <param name="itemType">Тип результата верификации.</param>
        /// <returns>
        /// <para>
        /// Если задан тип результата <see cref="VerificationItemType.Error" />, 
        /// то возвращает количество аргументов, соответствующих критическим ошибкам.
        /// </para>
        /// <para>
        /// Если задан тип результата <see cref="VerificationItemType.Warning" />, 
        /// то возвращает количество аргументов, соответствующих некритическим предупреждениям.
        /// </para>
        /// </returns>
        public int GetItemCount(VerificationItemType itemType)
        {
            return 0;
        }



        /// <summary>
        /// Добавляет аргументы результата верификации.
        /// </summary>
        /// <param name="itemType">Тип результата верификации.</param>
        /// <param name="itemInfo">Информация об аргументе.</param>
        /// <param name="itemInnerArguments">Внутренние аргументы аргумента операции верификации.</param>
        public void AddItem(VerificationItemType itemType,
                            VerificationInfoItem itemInfo,
                            VerificationArguments itemInnerArguments = null)
        {
        }



        /// <summary>
        /// Возвращает результаты верификации,
        /// под которыми подразумеваются аргументы операции верификации.
        /// </summary>
        [ContractVerification(true)]
        public VerificationResults GetResults()
        {
            return default(VerificationResults);
        }



        /// <summary>
        /// Creates arguments for inner objects that have the given parent, so problems in those
        /// objects can be nested under an item.
        /// </summary>
        [ContractVerification(true)]
        public VerificationArguments CreateInnerArguments(IVerifiable verifiableParent)
        {
            return default(VerificationArguments);
        }



        /// <summary>
        /// Возвращает текущее состояние аргументов операции верификации для
        /// последующего получения информации об изменениях результатов верификации.
        /// </summary>
        [ContractVerification(true)]
        public VerificationState GetState()
        {
            // The state is a snapshot of the item counts, used later by GetChanges.
            return default(VerificationState);
        }



        /// <summary>
        /// Производит обнаружение изменения результатов верификации
        /// с момента последнего сохранения состояния, переданного
        /// в параметре метода.
        /// Возвращает информацию об обнаруженных изменениях.
        /// </summary>
        /// <param name="previousState">Предыдущее сохраненное состояние.</param>
        [ContractVerification(true)]
        public VerificationChangesType GetChanges(VerificationState previousState)
        {
            // Compares the current counts with the snapshot that was taken earlier.
            return default(VerificationChangesType);
        }


    }
}
