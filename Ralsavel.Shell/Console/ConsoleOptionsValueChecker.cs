/*
 * Checks and casts console option values by option name. GetCheckedValue rejects a null name or
 * value, then casts the value to the type its option expects. Count options must stay in range,
 * and template options are passed to checkTemplate. Values for names not listed are returned
 * unchanged. The class is used as a single instance, and the constructor is private.
 */
using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Console
{
    /// <summary>
    /// Предоставляет механизм проверки на корректность значения опции консоли.
    /// </summary>
    public sealed class ConsoleOptionsValueChecker : Singleton<ConsoleOptionsValueChecker>,
        IConsoleOptionsValueChecker
    {
        /// <summary>
        /// An empty template is accepted. A non-empty template must contain "{0". For example,
        /// "Value: {0}" passes and "Value" throws.
        /// </summary>
        private static void checkTemplate(string value)
        {
            if(ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }
            if (value.Length > 0 && !value.Contains("{0"))
            {
                throw new RalsavelShellException("InvalidTemplateString",
                    string.Format("Строка \"{0}\" не может быть задана в качестве шаблона.", value));
            }
        }
        /// <summary>
        /// Private, so no instance can be created with new from outside the class.
        /// </summary>
        private ConsoleOptionsValueChecker()
        { }
        /// <summary>
        /// Выполняет проверку на корректность значения опции консоли.
        /// </summary>
        /// <param name="name">Имя проверяемой опции.</param>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Проверенное значение.</returns>
        /// <exception cref="ArgumentNullException">Параметры <paramref>name</paramref> 
        /// или <paramref>value</paramref> не заданы.</exception>
        /// <exception cref="RalsavelShellException">Неверное значение для опции консоли.</exception>
        public object GetCheckedValue(string name, object value)
        {
            if (ReferenceEquals(name, null))
            {
                throw new ArgumentNullException("name");
            }
            if (ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }
            switch (name)
            {
                case "InputConfidenceFactor":
                case "OutputConfidenceFactor":
                    // This is an unboxing cast. A boxed value of another type throws
                    // InvalidCastException instead of being converted.
                    return (bool)value;
                case "InvalidValueMessage":
                case "InvalidConfidenceMessage":
                case "InputInterval":
                case "InputConfidenceMessage":
                    return (string)value;
                case "InputVersionsCount":
                    {
                        int inputVersionsCount = (int)value;
                        // The input versions count must be at least 1, so 0 and negative values
                        // throw.
                        if (inputVersionsCount <= 0)
                        {
                            throw new RalsavelShellException("InvalidInputVersionsCount",
                                string.Format("Количество введенных версий {0} для значений переменных задано неверно.",
                                value));
                        }
                        return inputVersionsCount;
                    }
                case "OutputValueTemplate":
                case "OutputConfidenceTemplate":
                    {
                        string s = (string)value;
                        checkTemplate(s);
                        return s;
                    }
                case "OutputVersionsCount":
                    {
                        int outputVersionsCount = (int)value;
                        // Unlike the input count, 0 is allowed here. Only negative values such as
                        // -1 are rejected.
                        if (outputVersionsCount < 0)
                        {
                            throw new RalsavelShellException("InvalidOutputVersionsCount",
                                string.Format("Количество выводимых версий {0} для значений переменных задано неверно.",
                                value));
                        }
                        return outputVersionsCount;
                    }
                default:
                    // Options with no case above are returned as given, without any type or range
                    // check.
                    return value;
            }
        }
    }
}
