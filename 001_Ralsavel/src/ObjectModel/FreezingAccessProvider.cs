/*
 * Tracks which kinds of access, addition and removing, have been frozen for some owner, and tests
 * access requests against that state. FreezeAccess sets the matching flags through a bit test on
 * the FreezingAccessType value and raises Frozen only when at least one flag went from false to
 * true. CheckAccess builds a FreezingAccessType from the frozen items that a request covers and
 * throws InvalidOperationException when that result is not None. Flags are only ever set, never
 * cleared, so once frozen an access kind stays frozen for the life of the object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using Ralsavel.Resources;

namespace Ralsavel.ObjectModel
{
    [Serializable]
    public sealed class FreezingAccessProvider
    {
        public event EventHandler Frozen
        {
            add { frozen += value; }
            remove { frozen -= value; }
        }

        private bool additionWasFrozen;
        private bool removingWasFrozen;
        /// <summary>
        /// Backing delegate of the Frozen event; null until a handler is added.
        /// </summary>
        private EventHandler frozen;

        private bool freezeAccess(FreezingAccessType freezingAccessType)
        {
            Contract.Requires(freezingAccessType >= FreezingAccessType.None);
            Contract.Ensures(
                (Contract.Result<bool>() &&
                    (AdditionWasFrozen || RemovingWasFrozen)) ||
                (!Contract.Result<bool>() &&
                    !(AdditionWasFrozen || RemovingWasFrozen)));

            // Shared by both item updates through ref, so the result is true if either flag
            // changed.
            bool accessTypeChanged = false;

            freezeItemAccess(freezingAccessType, FreezingAccessType.Addition,
                             ref additionWasFrozen, ref accessTypeChanged);
            freezeItemAccess(freezingAccessType, FreezingAccessType.Removing,
                             ref removingWasFrozen, ref accessTypeChanged);

            return accessTypeChanged;
        }

        private static void freezeItemAccess(
            FreezingAccessType freezingAccessType,
            FreezingAccessType freezingAccessItemType, ref bool accessFlag,
            ref bool accessTypeChanged)
        {
            // A flag that is already set is left alone and does not count as a change, so freezing
            // the same kind twice returns false the second time and raises no event.
            if (accessTypeContainsItem(
                freezingAccessType, freezingAccessItemType) && !accessFlag)
            {
                accessFlag = true;
                accessTypeChanged = true;
            }
        }

        private FreezingAccessType getAccessErrorType(
            FreezingAccessType checkingAccessType)
        {
            Contract.Requires(checkingAccessType >= FreezingAccessType.None);
            Contract.Requires(AccessTypeIsNone(checkingAccessType) ==
                              (checkingAccessType == FreezingAccessType.None));
            Contract.Ensures(!(Contract.Result<FreezingAccessType>() <
                               FreezingAccessType.None));
            Contract.Ensures(AccessTypeIsNone(Contract.Result<FreezingAccessType>()) ==
                             (Contract.Result<FreezingAccessType>() ==
                              FreezingAccessType.None));

            // Starts at None and grows by the value of each frozen item the check covers; a check
            // that touches no frozen item returns None.
            FreezingAccessType result = FreezingAccessType.None;

            checkItemAccess(
                checkingAccessType, FreezingAccessType.Addition, ref additionWasFrozen,
                             ref result);
            checkItemAccess(
                checkingAccessType, FreezingAccessType.Removing, ref removingWasFrozen,
                             ref result);

            return result;
        }

        private static void checkItemAccess(
            FreezingAccessType checkingAccessType,
            FreezingAccessType checkingAccessItemType, ref bool accessFlag,
            ref FreezingAccessType accessErrorType)
        {
            // Modification matches every item even if its bits are not laid out as a sum of them.
            if ((checkingAccessType == FreezingAccessType.Modification ||
                 accessTypeContainsItem(checkingAccessType, checkingAccessItemType))
                 && accessFlag)
            {
                // Adds the item's numeric value, so the combined error type is the sum of the
                // frozen items that blocked the request.
                accessErrorType += (int)checkingAccessItemType;
            }
        }

        private static bool accessTypeContainsItem(
        FreezingAccessType accessType, FreezingAccessType accessItemType)
        {
            Contract.Requires(
                !FreezingAccessProvider.AccessTypeIsNone(accessItemType));

            // Bit test by arithmetic: dividing by the item's value and taking the parity reads the
            // bit at that item's position when the item is a power of two; for a type value of 6,
            // an item value of 2 gives 6 / 2 = 3, which is odd, so it is contained, while an item
            // value of 1 gives 6, which is even, so it is not.
            return (int)accessType / (int)accessItemType % 2 == 1;
        }

        public bool AdditionWasFrozen
        {
            get { return additionWasFrozen; }
        }

        public bool RemovingWasFrozen
        {
            get { return removingWasFrozen; }
        }

        public bool ModificationWasFrozen
        {
            get
            {
                // Modification counts as frozen only when both addition and removing are frozen.
                bool result = AdditionWasFrozen && RemovingWasFrozen;

                return result;
            }
        }

        private void onFrozen()
        {
            // Raised with the provider as the sender and empty event arguments.
            if (frozen != null) frozen(this, EventArgs.Empty);
        }

        public FreezingAccessProvider(
            FreezingAccessType initialFrozenAccessType = FreezingAccessType.None)
        {
            // Runs during construction, before any handler can be attached, so the initial freeze
            // never reaches a Frozen subscriber.
            FreezeAccess(initialFrozenAccessType);
        }

        public void FreezeAccess(FreezingAccessType freezingAccessType)
        {
            // Values below None are rejected with ArgumentException; None itself passes and
            // freezes nothing.
            if (freezingAccessType < FreezingAccessType.None)
            {
                var message =
                    string.Format(
                        CultureInfo.InvariantCulture,
                        // ReSharper disable CSharpWarnings::CS3003
                        ExceptionResourceManager.GetString("ArgumentException_OutOfRange"),
                        // ReSharper restore CSharpWarnings::CS3003
                        freezingAccessType);

                throw new ArgumentException(message, "freezingAccessType");
            }

            if (freezeAccess(freezingAccessType))
                onFrozen();
        }

        public void CheckAccess(FreezingAccessType checkingAccessType)
        {
            if (checkingAccessType < FreezingAccessType.None)
            {
                var message =
                    String.Format(
                        CultureInfo.InvariantCulture,
                        // ReSharper disable CSharpWarnings::CS3003
                        ExceptionResourceManager.GetString("ArgumentException_OutOfRange"),
                        // ReSharper restore CSharpWarnings::CS3003
                        checkingAccessType);

                throw new ArgumentException(message, "checkingAccessType");
            }

            var accessError = getAccessErrorType(checkingAccessType);
            var accesErrorIsNone = AccessTypeIsNone(accessError);

            // The formatted message names the combined access type that blocked the request.
            var errorMessage = accesErrorIsNone ? string.Empty
                                   : String.Format(
                                       CultureInfo.InvariantCulture,
                                       ExceptionResourceManager
                                           .GetString("AccessException_ExceptionMessage"),
                                       accessError);

            if (!accesErrorIsNone)
                throw new InvalidOperationException(errorMessage);
        }

        [Pure]
        public static bool AccessTypeIsNone(FreezingAccessType accessType)
        {
            Contract.Requires(accessType >= FreezingAccessType.None);

            return accessType == FreezingAccessType.None;
        }
    }
}
