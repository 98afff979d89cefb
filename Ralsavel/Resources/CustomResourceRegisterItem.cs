using System;

namespace Ralsavel.Resources
{
    /// <summary>
    /// Регистрационная информация о пользовательском ресурсе.
    /// </summary>
    public sealed class CustomResourceRegisterItem
    {
        /// <summary>
        /// Внутренний тип пользовательского ресурса.
        /// </summary>
        public Type InnerType { get; private set; }

        /// <summary>
        /// Конструктор пользовательского ресурса.
        /// </summary>
        public CustomResourceConstructor ConstructFunc { get; private set; }

        /// <summary>
        /// Создает объект <see cref="CustomResourceRegisterItem"/>.
        /// </summary>
        /// <param name="innerType">Внутренний тип пользовательского ресурса.</param>
        /// <param name="constructFunc">Конструктор пользовательского ресурса.</param>
        /// <exception cref="ArgumentNullException"><paramref name="constructFunc"/> равен <c>null</c>.</exception>
        public CustomResourceRegisterItem(Type innerType, CustomResourceConstructor constructFunc)
        {
            // Only the constructor is required; innerType is stored as given and may be null.
            if (constructFunc == null)
            {
                throw new ArgumentNullException("constructFunc");
            }

            // Both properties have private setters, so a registration item cannot be changed after
            // it is built.
            ConstructFunc = constructFunc;
            InnerType = innerType;
        }
    }
}
