using System;

namespace Ralsavel.Shared.Rules
{
    /// <summary>
    /// Правила для сущностей общего реестра объектов.
    /// </summary>
    public static class ObjectRegistryRules
    {
        /// <summary>
        /// Проверка ключа на корректность.
        /// </summary>
        /// <param name="key">Проверяемый ключ.</param>
        /// <returns>Возвращает <c>true</c>, если ключ корректен и
        /// <c>false</c> в противном случае.</returns>
        public static bool KeyIsValid(string key)
        {
            // Null is passed straight to IdentifierIsValid; unlike NameIsValid this method does no
            // null check of its own.
            return IdentifierRules.IdentifierIsValid(key);
        }

        /// <summary>
        /// Проверка ключа на корректность.
        /// </summary>
        /// <param name="key">Проверяемый ключ.</param>
        /// <exception cref="RalsavelBaseException">Задан некорректный ключ.</exception>
        public static void ValidateKey(string key)
        {
            if (!KeyIsValid(key))
            {
                // A null key is printed as empty in the message instead of causing a formatting
                // error.
                throw new RalsavelBaseException(
                    RalsavelBaseException.InvalidRegistryKey,
                    string.Format(
                        "Ключ \"{0}\" задан неверно для реестра объектов.",
                        key ?? string.Empty));
            }
        }

        /// <summary>
        /// Проверка маркеров удаления регистрации на равенство.
        /// </summary>
        /// <param name="unregisterToken1">Первый проверяемый маркер.</param>
        /// <param name="unregisterToken2">Второй проверяемый маркер.</param>
        /// <exception cref="System.ArgumentNullException"><para><paramref name="unregisterToken1"/> равен <c>null</c>.</para> <para>-или-</para> <para><paramref name="unregisterToken2"/> равен <c>null</c>.</para></exception>
        /// <returns>Возвращает <c>true</c>, еслм маркеры равны и <c>false</c> в
        /// противном случае.</returns>
        public static bool UnregisterTokensIsEqual(object unregisterToken1,
            object unregisterToken2)
        {
            if (unregisterToken1 == null)
            {
                throw new ArgumentNullException("unregisterToken1");
            }

            if (unregisterToken2 == null)
            {
                throw new ArgumentNullException("unregisterToken2");
            }

            // Tokens match only when they are the same object; two equal but separate objects do
            // not match.
            return ReferenceEquals(unregisterToken1, unregisterToken2);
        }

        /// <summary>
        /// Проверка маркеров удаления регистрации на равенство.
        /// </summary>
        /// <param name="unregisterToken1">Первый проверяемый маркер.</param>
        /// <param name="unregisterToken2">Второй проверяемый маркер.</param>
        /// <exception cref="System.ArgumentNullException"><para><paramref name="unregisterToken1"/> равен <c>null</c>.</para> <para>-или-</para> <para><paramref name="unregisterToken2"/> равен <c>null</c>.</para></exception>
        /// <exception cref="RalsavelBaseException">Маркеры не равны.</exception>
        public static void ValidateUnregisterTokensEquality(
            object unregisterToken1, object unregisterToken2)
        {
            // Null tokens throw ArgumentNullException from the check before the equality test is
            // made.
            if (!UnregisterTokensIsEqual(unregisterToken1, unregisterToken2))
            {
                // No custom message is given, so the fixed text from GetMessage is used.
                throw new RalsavelBaseException(
                    RalsavelBaseException.InvalidUnregisterToken);
            }
        }
    }
}
