using System.Diagnostics.CodeAnalysis;
using Ralsavel.ObjectModel;
using System.Xml.Serialization;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Реализует коллекцию экземпляров фильтров информационных сообщений
    /// о проблемах в процессе верификации.
    /// </summary>
    public sealed class VerificationFilterCollection: ObjectCollection<IVerificationFilterItem>, IVerificationFilter, IVerificationFilterItem
    {

        /// <summary>
        /// Возвращает значение <c>true</c>, если текущий фильтр не содержит критериев
        /// фильтрации информационных сообщений о проблемах.
        /// В противном случае возвращает <c>false</c>.
        /// </summary>
        public bool IsEmpty
        {
            // This is true when the collection contains no filter criteria.
            get { return Count == 0; }
        }





        #region IVerificationFilter Members


        /// <summary>
        /// Возвращает значение <c>true</c>, если указанное информационное сообщение
        /// о проблеме прошло через фильтр проверки.
        /// В противном случае возвращает <c>false</c>.
        /// </summary>
        /// <param name="item">
        /// Фильтруемое информационное сообщение о проблеме в процессе верификации.
        /// </param>
        public bool Filter(VerificationInfoItem item)
        {
            // The collection implements both the filter interface and the filter item interface,
            // so one collection can be nested inside another. An item passes only if every filter
            // passes it.
            foreach (IVerificationFilterItem filterItem in this)
            {
                if (!filterItem.Filter(item))
                {
                    return false;
                }
            }
            return true;
        }


        #endregion


        /// <summary>
        /// Вставляет элемент фильтра в указанную позицию коллекции.
        /// </summary>
        /// <param name="index">
        /// Позиция с нулевым базисом, в которую следует вставить указанный фильтр.
        /// </param>
        /// <param name="item">Вставляемый фильтр информационных сообщений о проблемах.</param>
        protected override void InsertItem(int index, IVerificationFilterItem item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            base.InsertItem(index, item);
        }


        /// <summary>
        /// Заменяет элемент фильтра в указанной позиции коллекции.
        /// </summary>
        /// <param name="index">
        /// Позиция с нулевым базисом, в которой следует заменить указанный фильтр.
        /// </param>
        /// <param name="item">Заменяющий фильтр информационных сообщений о проблемах.</param>
        protected override void SetItem(int index, IVerificationFilterItem item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            base.SetItem(index, item);
        }
    }
}
