/*
 * Static helpers that model classes use to verify themselves and report problems into a
 * VerificationArguments journal. Single checks on properties, names and registry keys add an Error
 * item when a condition fails. Nested objects such as statements, triggers and collection items
 * verify into inner arguments created from the parent, and the result is attached to the parent as
 * an Error for critical changes or a Warning for non-critical ones. The Verify pair wraps a whole
 * pass, either measuring changes against a snapshot of existing arguments or creating fresh
 * arguments for a root, and further helpers cover child enumeration, string checks, property
 * assertions and filter tests.
 */
namespace Ralsavel.Core.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Ralsavel.Core.Models.Verification;
    using Ralsavel.Core.SourceCode.Generators;
    using Ralsavel.ObjectModel;

    public static class ModelRules
    {
        public const string DefaultPropertyString = "";
        public const bool AlwaysCondition = false;

        #region Общие закрытые методы

        /// <summary>
        /// Shared by the checks that take a pattern. The pattern must contain the literal
        /// placeholder {0}, because callers fill it with string.Format using a name or key. The
        /// exception names the caller's parameter, not patternString.
        /// </summary>
        private static void checkPatternString(string patternString, string parameterName)
        {
            if (patternString == null)
            {
                throw new ArgumentNullException(parameterName);
            }

            if (patternString.IndexOf("{0}") < 0)
            {
                throw new ArgumentException(
                    @"Шаблон для строки формата не содержит символ подстановки ""{0}"".",
                    parameterName);
            }
        }

        #endregion

        #region Вспомогательные открытые методы проверки моделей

        /// <summary>
        /// Records failures only. When condition is true nothing is added and arguments is not even
        /// checked, so a null arguments throws only once a check actually fails.
        /// </summary>
        public static void VerifyProperty(
            bool condition,
            string propertyName,
            VerificationItemType itemType,
            VerificationArguments arguments,
            ModelObjectData objectData,
            string reason = null)
        {
            if (!condition)
            {
                if (arguments == null)
                {
                    throw new ArgumentNullException("arguments");
                }

                var propertyInfoItem = new VerificationPropertyInfoItem(propertyName, objectData, reason);
                arguments.AddItem(itemType, propertyInfoItem);
            }
        }

        /// <summary>
        /// Translates the outcome of a nested verification into the severity to record. Null,
        /// returned for NoChanges or any unlisted value, tells callers to record nothing.
        /// </summary>
        public static VerificationItemType? GetVerificationItemType(VerificationChangesType changesType)
        {
            switch (changesType)
            {
                case VerificationChangesType.CriticalChanges:
                    return VerificationItemType.Error;
                case VerificationChangesType.NonCriticalChanges:
                    return VerificationItemType.Warning;

                case VerificationChangesType.NoChanges:
                default:
                    return null;
            }
        }

        public static void VerifyStatement(
            IVerifiable statement,
            string statementName,
            VerificationArguments arguments,
            ModelObjectData objectData,
            string reason = null)
        {
            // если statement == null, то проверка считается пройденной

            if (statement != null)
            {
                if (arguments == null)
                {
                    throw new ArgumentNullException("arguments");
                }

                // The statement writes into a child journal created for it. That child is attached
                // to the parent together with the summary item only when the outcome maps to a
                // severity; otherwise it is dropped.
                var innerArguments = arguments.CreateInnerArguments(statement);
                var changesType = statement.Verify(innerArguments);

                var itemType = ModelRules.GetVerificationItemType(changesType);
                if (itemType != null)
                {
                    var statementInfoItem = new VerificationStatementInfoItem(statementName, changesType, objectData, reason);
                    arguments.AddItem(itemType.Value, statementInfoItem, innerArguments);
                }
            }
        }

        public static void VerifyTrigger(
            IVerifiable trigger,
            VerificationArguments arguments,
            ModelObjectData objectData,
            string reason = null)
        {
            // если trigger == null, то проверка считается пройденной

            if (trigger != null)
            {
                if (arguments == null)
                {
                    throw new ArgumentNullException("arguments");
                }

                // Same flow as VerifyStatement, but the item carries no name, since
                // VerificationTriggerInfoItem takes only the outcome, the object data and the
                // reason.
                var innerArguments = arguments.CreateInnerArguments(trigger);
                var changesType = trigger.Verify(innerArguments);

                var itemType = ModelRules.GetVerificationItemType(changesType);
                if (itemType != null)
                {
                    var triggerInfoItem = new VerificationTriggerInfoItem(changesType, objectData, reason);
                    arguments.AddItem(itemType.Value, triggerInfoItem, innerArguments);
                }
            }
        }

        /// <summary>
        /// Decides whether a single name is acceptable; it receives the same arguments that were
        /// passed to VerifyObjectNames.
        /// </summary>
        public delegate bool NameIsAllowedPredicate(VerificationArguments arguments, string objectName);

        public static void VerifyObjectNames(
            IEnumerable<string> objectCollection,
            string objectCollectionName,

            VerificationArguments arguments,
            ModelObjectData objectData,
            string reasonPattern,

            NameIsAllowedPredicate nameIsAllowedPredicate)
        {
            // если objectCollection == null, то проверка считается пройденной

            if (objectCollection != null)
            {
                if (arguments == null)
                {
                    throw new ArgumentNullException("arguments");
                }

                // Parameters are checked only for a non-null collection, so a null collection with
                // a null pattern or predicate still passes silently.
                ModelRules.checkPatternString(reasonPattern, "reasonPattern");

                if (nameIsAllowedPredicate == null)
                {
                    throw new ArgumentNullException("nameIsAllowedPredicate");
                }

                foreach (var objectName in objectCollection)
                {
                    var nameIsAllowed = nameIsAllowedPredicate.Invoke(arguments, objectName);

                    // The reason is built for every name, whether it passes or not, and a null
                    // name is inserted as empty text. Each rejected name, duplicates included,
                    // adds its own Error under objectCollectionName.
                    var reason = string.Format(reasonPattern, objectName ?? string.Empty);
                    ModelRules.VerifyProperty(
                        nameIsAllowed, objectCollectionName, VerificationItemType.Error, arguments, objectData, reason);
                }
            }
        }

        public static void VerifyRegistryKey<T>(
            RegistryKey key,
            string propertyName,

            ObjectRegistry<T> keyRegistry,
            string keyNotFoundPattern,

            VerificationArguments arguments,
            ModelObjectData objectData)
            where T : ObjectRegistryItem
        {
            // An invalid key is reported as an Error with no reason and the registry lookup is
            // skipped. This means keyRegistry and the pattern are validated only for valid keys.
            var keyIsValid = key.IsValid();
            ModelRules.VerifyProperty(keyIsValid, propertyName, VerificationItemType.Error, arguments, objectData);

            if (keyIsValid)
            {
                if (keyRegistry == null)
                {
                    throw new ArgumentNullException("keyRegistry");
                }

                ModelRules.checkPatternString(keyNotFoundPattern, "keyNotFoundPattern");

                // A valid key missing from the registry adds a second check result: an Error whose
                // reason is the pattern filled with the key's ToString.
                var keyExists = keyRegistry.ContainsKey(key);
                var reasonInfo = string.Format(keyNotFoundPattern, key.ToString());

                ModelRules.VerifyProperty(
                    keyExists, propertyName, VerificationItemType.Error, arguments, objectData, reasonInfo);
            }
        }

        #endregion

        #region Парные методы проверки со счётчиком

        /// <summary>
        /// Callback holding the checks for one pass; it writes its findings into the arguments it
        /// is given.
        /// </summary>
        public delegate void VerifyAction(VerificationArguments arguments);

        public static VerificationChangesType Verify(
            VerificationArguments arguments, VerifyAction verifyAction)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }
            if (verifyAction == null)
            {
                throw new ArgumentNullException("verifyAction");
            }

            // The snapshot must be taken before the action runs. GetChanges then reports only what
            // the action added, even when arguments already held items from earlier checks.
            var state = arguments.GetState();

            verifyAction.Invoke(arguments);

            return arguments.GetChanges(state);
        }

        public static VerificationResults Verify(
            IVerifiableRoot verifiableRoot, VerifyAction verifyAction)
        {
            if (verifiableRoot == null)
            {
                throw new ArgumentNullException("verifiableRoot");
            }
            if (verifyAction == null)
            {
                throw new ArgumentNullException("verifyAction");
            }

            // Fresh arguments rooted at verifiableRoot, so the results cover exactly this action's
            // checks.
            var arguments = new VerificationArguments(verifiableRoot);
            verifyAction.Invoke(arguments);

            return arguments.GetResults();
        }

        #endregion

        #region Групповая проверка

        // обёртки для методов добавления

        private static void verifyCollectionItem<T>(
            T item,
            VerificationArguments arguments,
            ModelObjectData objectData,
            IVerifiable innerVerifiableObject)
            where T : IVerifiable
        {
            // The inner journal is keyed to innerVerifiableObject rather than to the item. The
            // item's own data is fetched from ModelObjectInfoContainer, so the recorded entry
            // carries both the item's data and the owning object's data.
            var innerArguments = arguments.CreateInnerArguments(innerVerifiableObject);
            var changesType = item.Verify(innerArguments);
            var itemType = ModelRules.GetVerificationItemType(changesType);

            if (itemType != null)
            {
                var cachedObjectInfoContainer = ModelObjectInfoContainer.GetObjectInfo(item);
                var innerObjectData = cachedObjectInfoContainer.Data;

                var collectionItemInfoItem = new VerificationCollectionItemInfoItem(
                    changesType, innerObjectData, objectData);

                arguments.AddItem(itemType.Value, collectionItemInfoItem, innerArguments);
            }
        }

        // обёртки для методов добавления

        private static void verifyCollectionRepeatingName(
            string repeatingName,
            IEnumerable<string> allNames,
            VerificationArguments arguments,
            ModelObjectData objectData)
        {
            if (VerificationCollectionRepeatingNameInfoItem.RepeatingNameIsValid(repeatingName))
            {
                // Counts exact, case-sensitive matches in the full name list; for names [a, b, a]
                // and repeatingName a the count is 2. Whether a name or count is reported is
                // decided by the two static checks on VerificationCollectionRepeatingNameInfoItem,
                // and a reported repeat is always an Error.
                var repeatCount = allNames
                    .Where(itemName => itemName == repeatingName)
                    .Count();

                if (VerificationCollectionRepeatingNameInfoItem.RepeatCountIsValid(repeatCount))
                {
                    var repeatingNameItem = new VerificationCollectionRepeatingNameInfoItem(
                        repeatingName, repeatCount, objectData);

                    arguments.AddItem(VerificationItemType.Error, repeatingNameItem);
                }
            }
        }

        /// <typeparam name="T">
        /// Тип элементов проверяемой коллекции. Должен реализовывать IVerifiable.
        /// </typeparam>
        /// <param name="nameExtractorFunc">
        /// Должен отличаться от '<see langword="null"/>', иначе '<see cref="ArgumentNullException"/>'.
        /// Извлекает имена элементов коллекции для проверки на отсутствие совпадения.
        /// </param>
        /// <param name="innerVerifiableObject">
        /// Прокладка между объектом, вызывающим этот метод и элементами коллекции при проверке.
        /// Должен отличаться от '<see langword="null"/>', иначе '<see cref="ArgumentNullException"/>'.
        /// В журнале изменений вместо имени элемента к возникшему изменению будет привязан этот объект.
        /// </param>
        public static void VerifyCollection<T>(
            IEnumerable<T> collection,
            Func<T, string> nameExtractorFunc,
            VerificationArguments arguments,
            ModelObjectData objectData,
            IVerifiable innerVerifiableObject)
            where T : IVerifiable
        {
            // A null collection counts as passed; every other parameter is checked only after
            // that.
            if (collection != null)
            {
                if (arguments == null)
                {
                    throw new ArgumentNullException("arguments");
                }
                if (nameExtractorFunc == null)
                {
                    throw new ArgumentNullException("nameExtractorFunc");
                }
                if (innerVerifiableObject == null)
                {
                    throw new ArgumentNullException("innerVerifiableObject");
                }

                var itemCount = 0;

                // The collection is enumerated twice: once here to verify and count the items, and
                // once below to extract their names.
                foreach (var item in collection)
                {
                    itemCount++;
                    ModelRules.verifyCollectionItem<T>(item, arguments, objectData, innerVerifiableObject);
                }

                var itemNames = collection.Select(item => nameExtractorFunc(item)).ToArray();
                var uniqueItemNames = itemNames.Distinct().ToArray();
                var uniqueNameCount = uniqueItemNames.Length;

                // More items than distinct names means at least one name repeats. Items named a,
                // b, a give 3 > 2, and then each distinct name is counted against the full list
                // once, so each repeated name is reported at most once rather than once per
                // occurrence.
                if (itemCount > uniqueNameCount)
                {
                    foreach (var repeatingName in uniqueItemNames)
                    {
                        ModelRules.verifyCollectionRepeatingName(
                            repeatingName, itemNames, arguments, objectData);
                    }
                }
            }
        }

        #endregion

        #region Открытые методы и свойства класса

        #region Вспомогательные открытые методы

        public static IEnumerable<object> GetChildren(object instance, ModelObjectFilter objectFilter)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            // Only instance is null-checked here; objectFilter, even null, is handed to
            // ModelChildrenEnumerable unchanged.
            return new ModelChildrenEnumerable(instance, objectFilter);
        }

        public static IEnumerable<object> GetNestedChildren(object instance, ModelObjectFilter objectFilter)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            // Same contract as GetChildren, but the result is a ModelNestedChildrenEnumerable.
            return new ModelNestedChildrenEnumerable(instance, objectFilter);
        }

        public static bool PropertyIsValidNotEmptyString(string propertyValue)
        {
            // Null and "" fail; a string of spaces passes, unlike with
            // PropertyIsValidNotWhitespaceString.
            return
                propertyValue != null &&
                propertyValue.Length > 0;
        }

        public static bool PropertyIsValidNotWhitespaceString(string propertyValue)
        {
            // Null, empty and whitespace-only strings such as "\t " fail.
            return !string.IsNullOrWhiteSpace(propertyValue);
        }

        public static bool PropertyIsValidReferencedAssembly(string assemblyName)
        {
            // Assembly names are judged by the same rule as PropertyIsValidNotWhitespaceString.
            return !string.IsNullOrWhiteSpace(assemblyName);
        }

        public static void AssertProperty(bool condition, string propertyName, string className, string message = null)
        {
            // A failing condition always throws RalsavelPropertyException; a null message picks
            // the constructor without one.
            if (!condition)
            {
                if (message == null)
                {
                    throw new RalsavelPropertyException(className, propertyName);
                }

                throw new RalsavelPropertyException(className, propertyName, message);
            }
        }

        public static string GetCheckedIdString(string name, CodeNameType nameType)
        {
            return CodeItem.GetCheckedIdString(name, nameType);
        }

        public static string GetClassName(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // Gives the short runtime type name without its namespace, e.g. "TypeDefinition" for a
            // TypeDefinition instance. For a generic type it gives the name with its arity suffix.
            return obj.GetType().Name;
        }

        public static bool FilterPassed(object instance, ModelObjectFilter objectFilter)
        {
            if (ReferenceEquals(instance, null))
            {
                throw new ArgumentNullException("instance");
            }

            // ModelObjectFilters.None short-circuits before the object info lookup, so unfiltered
            // calls pass every object without touching ModelObjectInfoContainer. Any other filter
            // is invoked on the instance's data.
            if (objectFilter == ModelObjectFilters.None)
            {
                return true;
            }

            var objData = ModelObjectInfoContainer.GetObjectInfo(instance).Data;
            return objectFilter(objData);
        }

        #endregion
        #endregion
    }
}
