using System;
using System.Runtime.Serialization;

namespace Ralsavel
{
    /// <summary>
    /// Исключение с использованием типов исключений библиотеки Ralsavel.
    /// </summary>
    [Serializable]
    public class RalsavelBaseException : RalsavelTypedException
    {
        /// <summary>
        /// Невозможно изменить коллекцию элементов, доступную только для чтения.
        /// </summary>
        public const string CollectionIsReadOnly = "CollectionIsReadOnly";

        /// <summary>
        /// Глобальный контекст не был задан.
        /// </summary>
        public const string GlobalContextCheckNotPassed = "GlobalContextCheckNotPassed";

        /// <summary>
        /// Добавляемый объект уже присутствует в коллекции.
        /// </summary>
        public const string InsertingNotUniqueItem = "InsertingNotUniqueItem";

        /// <summary>
        /// Фактор уверенности задан неверно.
        /// </summary>
        public const string InvalidConfidenceFactor = "InvalidConfidenceFactor";

        /// <summary>
        /// Знание имеет некорректное имя.
        /// </summary>
        public const string InvalidKnowledgeName = "InvalidKnowledgeName";

        /// <summary>
        /// Имя объекта метаданных задано неверно.
        /// </summary>
        public const string InvalidMetadataName = "InvalidMetadataName";

        /// <summary>
        /// Ключ задан неверно для реестра объектов.
        /// </summary>
        public const string InvalidRegistryKey = "InvalidRegistryKey";

        /// <summary>
        /// Имя стратегии не может быть задано в виде пустой строки.
        /// </summary>
        public const string InvalidStrategyName = "InvalidStrategyName";

        /// <summary>
        /// Невозможно удалить объект из реестра объектов, поскольку неверно заданы права
        /// на его удаления.
        /// </summary>
        public const string InvalidUnregisterToken = "InvalidUnregisterToken";

        /// <summary>
        /// Тип переменной имеет некорректное имя.
        /// </summary>
        public const string InvalidVariableTypeName = "InvalidVariableTypeName";

        /// <summary>
        /// Объект с указанным ключом отсутствует в реестре объектов.
        /// </summary>
        public const string UnknownRegistryKey = "UnknownRegistryKey";

        /// <summary>
        /// Создает экземпляр типа <see cref="RalsavelBaseException"/>
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="exceptionType"/> равен <c>null</c></exception>
        public RalsavelBaseException(string exceptionType)
            : base(exceptionType, GetMessage(exceptionType))
        { }

        /// <summary>
        /// Создает экземпляр типа <see cref="RalsavelBaseException"/>
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="exceptionType"/> или <paramref name="message"/> равен <c>null</c></exception>
        public RalsavelBaseException(string exceptionType, string message)
            : base(exceptionType, message)
        { }

        /// <summary>
        /// Создает экземпляр типа <see cref="RalsavelBaseException"/>
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="exceptionType"/> равен <c>null</c></exception>
        public RalsavelBaseException(string exceptionType, Exception innerException)
            : base(exceptionType, GetMessage(exceptionType), innerException)
        { }

        /// <summary>
        /// Создает экземпляр типа <see cref="RalsavelBaseException"/>
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="exceptionType"/> или <paramref name="message"/> равен <c>null</c></exception>
        public RalsavelBaseException(string exceptionType, string message,
            Exception innerException)
            : base(exceptionType, message, innerException)
        { }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="RalsavelBaseException"/>
        /// с сериализованными данными.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/>, который содержит
        /// сериализованные данные об исключении.</param>
        /// <param name="context"><see cref="StreamingContext"/>,
        /// содержащий контекстные сведения об источнике или назначении.</param>
        protected RalsavelBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Получить сообщение для указанного типа исключения.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="exceptionType"/> равен <c>null</c></exception>
        public static string GetMessage(string exceptionType)
        {
            // A null type is rejected outright, while an unknown string still yields a message.
            if (exceptionType == null)
            {
                throw new ArgumentNullException("exceptionType");
            }

            // Each case label is one of the constants above, so a new exception type needs both a
            // constant and a case here, or its message is empty.
            switch (exceptionType)
            {
                // Unknown types get an empty message, not an exception, so the single-argument
                // constructors accept any non-null type string.
                default:
                    return string.Empty;

                // The texts below are fixed Russian messages, each repeating the summary of its
                // matching constant.
                case CollectionIsReadOnly:
                    return "Невозможно изменить коллекцию элементов, доступную только для чтения.";

                case GlobalContextCheckNotPassed:
                    return "Глобальный контекст не был задан.";

                case InsertingNotUniqueItem:
                    return "Добавляемый объект уже присутствует в коллекции.";

                case InvalidConfidenceFactor:
                    return "Фактор уверенности задан неверно.";

                case InvalidKnowledgeName:
                    return "Знание имеет некорректное имя.";

                case InvalidMetadataName:
                    return "Имя объекта метаданных задано неверно.";

                case InvalidRegistryKey:
                    return "Ключ задан неверно для реестра объектов.";

                case InvalidStrategyName:
                    return "Имя стратегии не может быть задано в виде пустой строки.";

                case InvalidUnregisterToken:
                    return "Невозможно удалить объект из реестра объектов, поскольку неверно заданы права на его удаления.";

                case InvalidVariableTypeName:
                    return "Тип переменной имеет некорректное имя.";

                case UnknownRegistryKey:
                    return "Объект с указанным ключом отсутствует в реестре объектов.";
            }
        }
    }
}
