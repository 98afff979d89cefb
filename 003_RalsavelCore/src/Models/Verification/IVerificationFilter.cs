using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    /// <summary>
    /// Определяет методы фильтрации информационных сообщений о проблемах
    /// в процессе верификации.
    /// </summary>
    public interface IVerificationFilter
    {
        /// <summary>
        /// Возвращает значение <c>true</c>, если текущий фильтр не содержит критериев
        /// фильтрации информационных сообщений о проблемах.
        /// В противном случае возвращает <c>false</c>.
        /// </summary>
        bool IsEmpty
        {
            get;
        }



        /// <summary>
        /// Возвращает значение <c>true</c>, если указанное информационное сообщение
        /// о проблеме прошло через фильтр проверки.
        /// В противном случае возвращает <c>false</c>.
        /// </summary>
        /// <param name="item">
        /// Фильтруемое информационное сообщение о проблеме в процессе верификации.
        /// </param>
        [Pure]
        bool Filter(VerificationInfoItem item);
    }
}
