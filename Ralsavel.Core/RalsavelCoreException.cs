using System;
using System.Runtime.Serialization;

namespace Ralsavel.Core
{
    /// <summary>
    /// Ошибка ядра Ralsavel.
    /// </summary>
    [Serializable]
    public class RalsavelCoreException : RalsavelTypedException
    {
        // {StartList}

        /// <summary>
        /// Невозможно выгрузить текущий домен приложения.
        /// </summary>
        public const string CannotUnloadCurrentAppDomain = "CannotUnloadCurrentAppDomain";
        /// <summary>
        /// Невозможно выполнить метод Execute: компилятор Compiler не был задан.
        /// </summary>
        public const string CompilerNotSetInExecuteMethod = "CompilerNotSetInExecuteMethod";
        /// <summary>
        /// Невозможно генерировать код для объекта CodeConstructor, у которого не установлено свойство LinkedClass.
        /// </summary>
        public const string ConstructorCannotGenerateCode = "ConstructorCannotGenerateCode";
        /// <summary>
        /// Невозможно сгенерировать код для перечисления, не имеющего значений Values.
        /// </summary>
        public const string EnumCannotGenerateCode = "EnumCannotGenerateCode";
        /// <summary>
        /// Невозможно генерировать код для объекта CodeFinalizer, у которого не установлено свойство LinkedClass.
        /// </summary>
        public const string FinalizerCannotGenerateCode = "FinalizerCannotGenerateCode";
        /// <summary>
        /// Индексатор должен иметь хотя бы один аргумент.
        /// </summary>
        public const string IndexerHasNoArguments = "IndexerHasNoArguments";
        /// <summary>
        /// Аргумент не может совмещать ключевое слово params и атрибуты ref или out.
        /// </summary>
        public const string InvalidArgumentParamsRefOut = "InvalidArgumentParamsRefOut";
        /// <summary>
        /// Коллекция объектов исходного кода не может содержать объекты используемого типа.
        /// </summary>
        public const string InvalidCodeCollectionObject = "InvalidCodeCollectionObject";
        /// <summary>
        /// Задан неверный идентификатор для объекта исходного кода.
        /// </summary>
        public const string InvalidCodeIdentifier = "InvalidCodeIdentifier";
        /// <summary>
        /// Тип не является массивом, невозможно использовать ключевое слово params.
        /// </summary>
        public const string InvalidParamsNotArray = "InvalidParamsNotArray";
        /// <summary>
        /// Невозможно изменить объект, доступный только для чтения.
        /// </summary>
        public const string ObjectIsReadOnly = "ObjectIsReadOnly";
        // {EndList}

        /// <summary>
        /// Инициализирует объект класса RalsavelCoreException.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        public RalsavelCoreException(string exceptionType) : base(exceptionType, GetMessage(exceptionType)) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса RalsavelCoreException.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        /// <param name="message">Сообщение, описывающее ошибку.</param>
        public RalsavelCoreException(string exceptionType, string message) : base(exceptionType, message) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса RalsavelCoreException.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        /// <param name="innerException">Исключение, вызвавшее текущее исключение.</param>
        public RalsavelCoreException(string exceptionType, Exception innerException) : base(exceptionType, GetMessage(exceptionType), innerException) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса RalsavelCoreException.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        /// <param name="message">Сообщение, описывающее ошибку.</param>
        /// <param name="innerException">Исключение, вызвавшее текущее исключение.</param>
        public RalsavelCoreException(string exceptionType, string message, Exception innerException) : base(exceptionType, message, innerException) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса RalsavelCoreException.
        /// </summary>
        /// <param name="info">Объект, содержащий данные, необходимые для сериализации или десериализации объекта.</param>
        /// <param name="context">Описание источника и назначения данного потока сериализации.</param>
        protected RalsavelCoreException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Возвращает сообщение об ошибке для заданного идентификатора исключения.
        /// </summary>
        /// <param name="exceptionType">Идентификатор исключения.</param>
        /// <returns>Сообщение об ошибке.</returns>
        public static string GetMessage(string exceptionType)
        {
            // A null identifier would match no case below and quietly give an empty message, so it
            // is rejected here and the error shows at the call site.
            if (exceptionType == null)
                throw new ArgumentNullException("exceptionType");

            // Matching is ordinal and case-sensitive against each constant's value, which equals
            // its name. Each case text repeats the summary of its constant, so the two should
            // change together.
            switch (exceptionType)
            {
                // Every constant in the list above needs a case here. Without one, the
                // constructors that take only an identifier build an exception whose message is
                // empty.
                case CannotUnloadCurrentAppDomain: return "Невозможно выгрузить текущий домен приложения.";
                case CompilerNotSetInExecuteMethod: return "Невозможно выполнить метод Execute: компилятор Compiler не был задан.";
                case ConstructorCannotGenerateCode: return "Невозможно генерировать код для объекта CodeConstructor, у которого не установлено свойство LinkedClass.";
                case EnumCannotGenerateCode: return "Невозможно сгенерировать код для перечисления, не имеющего значений Values.";
                case FinalizerCannotGenerateCode: return "Невозможно генерировать код для объекта CodeFinalizer, у которого не установлено свойство LinkedClass.";
                case IndexerHasNoArguments: return "Индексатор должен иметь хотя бы один аргумент.";
                case InvalidArgumentParamsRefOut: return "Аргумент не может совмещать ключевое слово params и атрибуты ref или out.";
                case InvalidCodeCollectionObject: return "Коллекция объектов исходного кода не может содержать объекты используемого типа.";
                case InvalidCodeIdentifier: return "Задан неверный идентификатор для объекта исходного кода.";
                case InvalidParamsNotArray: return "Тип не является массивом, невозможно использовать ключевое слово params.";
                case ObjectIsReadOnly: return "Невозможно изменить объект, доступный только для чтения.";
            }
            // An unknown identifier does not throw; it yields an empty string. This includes every
            // identifier declared only in RalsavelModelException, since this table holds none of
            // them.
            return string.Empty;
        }

        /// <summary>
        /// Создает объект RalsavelCoreException с идентификатором ObjectIsReadOnly.
        /// </summary>
        /// <param name="objectTypeName">Имя типа объекта, в отношении которого выполняется операция.</param>
        /// <returns>Объект RalsavelCoreException.</returns>
        public static RalsavelCoreException CreateObjectIsReadOnly(string objectTypeName)
        {
            // string.Format prints a null argument as nothing, which would leave a message that
            // names no type, so null is refused before formatting.
            if (objectTypeName == null)
                throw new ArgumentNullException("objectTypeName");

            // The text is built here rather than taken from GetMessage so that it can name the
            // type. For "RuleSet" it reads "Невозможно изменить объект RuleSet, доступный только
            // для чтения." The identifier is still ObjectIsReadOnly; only the text differs from
            // the generic one.
            return new RalsavelCoreException(ObjectIsReadOnly, string.Format("Невозможно изменить объект {0}, доступный только для чтения.", objectTypeName));
        }
    }
}
