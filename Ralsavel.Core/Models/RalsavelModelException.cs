using System;
using System.Runtime.Serialization;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Ошибка модели Ralsavel.
    /// </summary>
    [Serializable]
    public class RalsavelModelException : RalsavelCoreException
    {
        // {StartList}

        /// <summary>
        /// Невозможно создать объект NamespaceDefinition, т.к. не задано ни одного пространства имен.
        /// </summary>
        public const string CannotBuildNamespaceDefinition = "CannotBuildNamespaceDefinition";
        /// <summary>
        /// Коллекция не может создать объект заданного типа.
        /// </summary>
        public const string CannotCreateCollectionItem = "CannotCreateCollectionItem";
        /// <summary>
        /// База знаний не является родительской для среды выполнения.
        /// </summary>
        public const string InvalidEnvironmentKnowledgeBase = "InvalidEnvironmentKnowledgeBase";
        /// <summary>
        /// Найденные ссылки на знание не соответствуют данному знанию.
        /// </summary>
        public const string InvalidKnowledgeReferencesFound = "InvalidKnowledgeReferencesFound";
        /// <summary>
        /// В процессе десериализации найденных ссылок на знание была нарушена их синхронизация с объектами модели.
        /// </summary>
        public const string InvalidKnowledgeReferencesFoundState = "InvalidKnowledgeReferencesFoundState";
        /// <summary>
        /// Набор продукций, указанный в найденных ссылках на знание, не является родительским для этого знания.
        /// </summary>
        public const string InvalidKnowledgeReferencesFoundRuleSet = "InvalidKnowledgeReferencesFoundRuleSet";
        /// <summary>
        /// Заданное свойство не является свойством модели.
        /// </summary>
        public const string InvalidModelProperty = "InvalidModelProperty";
        /// <summary>
        /// Свойство модели не имеет открытые методы доступа get и set.
        /// </summary>
        public const string InvalidModelPropertyAccessors = "InvalidModelPropertyAccessors";
        /// <summary>
        /// Значение свойства объекта было задано неверно.
        /// </summary>
        public const string InvalidPropertyValue = "InvalidPropertyValue";
        /// <summary>
        /// В классе не найдено указанное свойство, либо оно имеет неверный тип.
        /// </summary>
        public const string InvalidReflectedPropertyName = "InvalidReflectedPropertyName";
        /// <summary>
        /// Указанное свойство объекта имеет неверное значение.
        /// </summary>
        public const string InvalidReflectedPropertyValue = "InvalidReflectedPropertyValue";
        /// <summary>
        /// База знаний не является родительской для набора продукций.
        /// </summary>
        public const string InvalidRuleSetKnowledgeBase = "InvalidRuleSetKnowledgeBase";
        /// <summary>
        /// Найденные ссылки на знание устарели, поскольку имя знания было изменено.
        /// </summary>
        public const string ObsoleteKnowledgeReferencesFound = "ObsoleteKnowledgeReferencesFound";
        /// <summary>
        /// Указанное свойство имени не существует в классе модели.
        /// </summary>
        public const string UnknownModelClassName = "UnknownModelClassName";
        /// <summary>
        /// Указанный тип не является классом модели.
        /// </summary>
        public const string UnknownModelClassType = "UnknownModelClassType";
        // {EndList}

        /// <summary>
        /// Инициализирует объект класса RalsavelModelException.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        public RalsavelModelException(string exceptionType) : base(exceptionType, GetMessage(exceptionType)) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса RalsavelModelException.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        /// <param name="innerException">Исключение, вызвавшее текущее исключение.</param>
        public RalsavelModelException(string exceptionType, Exception innerException) : base(exceptionType, GetMessage(exceptionType), innerException) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса RalsavelModelException.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        /// <param name="message">Сообщение, описывающее ошибку.</param>
        public RalsavelModelException(string exceptionType, string message) : base(exceptionType, message) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса RalsavelModelException.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        /// <param name="message">Сообщение, описывающее ошибку.</param>
        /// <param name="innerException">Исключение, вызвавшее текущее исключение.</param>
        public RalsavelModelException(string exceptionType, string message, Exception innerException) : base(exceptionType, message, innerException) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса RalsavelModelException.
        /// </summary>
        /// <param name="info">Объект, содержащий данные, необходимые для сериализации или десериализации объекта.</param>
        /// <param name="context">Описание источника и назначения данного потока сериализации.</param>
        protected RalsavelModelException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Возвращает сообщение об ошибке для заданного идентификатора исключения.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        /// <returns>Сообщение об ошибке.</returns>
        public static new string GetMessage(string exceptionType)
        {
            // As in the base class, a null identifier would match no case and quietly give an
            // empty message, so it is rejected before the switch.
            if (exceptionType == null)
                throw new ArgumentNullException("exceptionType");

            // This method hides the base GetMessage; it does not override it. Inside this class
            // the constructors resolve to this version, so only identifiers declared here get a
            // message. A core identifier such as ObjectIsReadOnly passed to
            // RalsavelModelException(string) falls through to the empty result. Code that calls
            // RalsavelCoreException.GetMessage never sees these texts. Constructors that take an
            // explicit message skip this table entirely.
            switch (exceptionType)
            {
                // Each case text repeats the summary of its constant. A new constant needs both,
                // or its exception carries an empty message.
                case CannotBuildNamespaceDefinition: return "Невозможно создать объект NamespaceDefinition, т.к. не задано ни одного пространства имен.";
                case CannotCreateCollectionItem: return "Коллекция не может создать объект заданного типа.";
                case InvalidEnvironmentKnowledgeBase: return "База знаний не является родительской для среды выполнения.";
                // The knowledge-reference identifiers split by cause. References can fail to match
                // this knowledge, lose sync with model objects during deserialization, or name a
                // rule set that is not the knowledge's parent. References made stale by a rename
                // have a separate identifier, ObsoleteKnowledgeReferencesFound.
                case InvalidKnowledgeReferencesFound: return "Найденные ссылки на знание не соответствуют данному знанию.";
                case InvalidKnowledgeReferencesFoundState: return "В процессе десериализации найденных ссылок на знание была нарушена их синхронизация с объектами модели.";
                case InvalidKnowledgeReferencesFoundRuleSet: return "Набор продукций, указанный в найденных ссылках на знание, не является родительским для этого знания.";
                case InvalidModelProperty: return "Заданное свойство не является свойством модели.";
                case InvalidModelPropertyAccessors: return "Свойство модели не имеет открытые методы доступа get и set.";
                case InvalidPropertyValue: return "Значение свойства объекта было задано неверно."; 
                case InvalidReflectedPropertyName: return "В классе не найдено указанное свойство, либо оно имеет неверный тип.";
                case InvalidReflectedPropertyValue: return "Указанное свойство объекта имеет неверное значение.";
                case InvalidRuleSetKnowledgeBase: return "База знаний не является родительской для набора продукций.";
                case ObsoleteKnowledgeReferencesFound: return "Найденные ссылки на знание устарели, поскольку имя знания было изменено.";
                case UnknownModelClassName: return "Указанное свойство имени не существует в классе модели.";
                case UnknownModelClassType: return "Указанный тип не является классом модели.";
            }
            // An unknown identifier yields an empty string, not an exception. The base table is
            // not consulted as a fallback, so core identifiers also end here.
            return string.Empty;
        }
    }
}
