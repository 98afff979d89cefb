/*
 * Supplies resource-backed messages for the library's base exception kinds. For example,
 * InvalidRegistryKey is looked up as "RalsavelBaseException_InvalidRegistryKey".
 */
using System;

namespace Ralsavel
{
    [Serializable]
    public class RalsavelBaseException : RalsavelTypedException
    {
        /// <summary>
        /// Each constant is appended to "RalsavelBaseException_" to form a resource name in
        /// GetMessage.
        /// </summary>
        public const string CollectionIsReadOnly = "CollectionIsReadOnly";
        public const string GlobalContextCheckNotPassed = "GlobalContextCheckNotPassed";
        public const string InsertingNotUniqueItem = "InsertingNotUniqueItem";
        public const string InvalidConfidenceFactor = "InvalidConfidenceFactor";
        public const string InvalidKnowledgeName = "InvalidKnowledgeName";
        public const string InvalidMetadataName = "InvalidMetadataName";
        public const string InvalidRegistryKey = "InvalidRegistryKey";
        public const string InvalidStrategyName = "InvalidStrategyName";
        public const string InvalidUnregisterToken = "InvalidUnregisterToken";
        public const string InvalidVariableTypeName = "InvalidVariableTypeName";
        public const string UnknownRegistryKey = "UnknownRegistryKey";

        public static string GetMessage(string exceptionType)
        {
            string result = ExceptionResourceManager
                                .GetString("RalsavelBaseException_" + exceptionType);

            // A lookup that gives null becomes an empty message instead of null.
            return result ?? string.Empty;
        }
    }
}
