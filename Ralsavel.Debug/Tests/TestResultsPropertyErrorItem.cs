/*
 * Verification error naming a result property that failed its check; its message names the
 * property and asks for a test to be corrected.
 */
using System;

namespace Ralsavel.Debug.Tests
{
    public sealed class TestResultsPropertyErrorItem : ITestResultsErrorItem
    {
        private readonly string propertyName;




        public string PropertyName
        {
            get { return propertyName; }
        }




        public TestResultsPropertyErrorItem(string propertyName)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }
            // Null was already rejected with ArgumentNullException; here empty or whitespace-only
            // names get ArgumentException.
            if (String.IsNullOrWhiteSpace(propertyName))
            {
                throw new ArgumentException("Параметр propertyName должен быть непустой строкой.", "propertyName");
            }


            this.propertyName = propertyName;
        }




        public string GetMessage()
        {
            // Every call produces the same text, and the text does not include the property's
            // value.
            return String.Format(
                "Свойство \"{0}\" результатов теста было задано неверно. " +
                "Следует исправить один из тестов.",
                PropertyName);
        }
    }
}
