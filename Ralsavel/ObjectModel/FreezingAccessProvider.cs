/*
 * Tracks two one-way freeze flags, one for addition and one for removing, and lets callers freeze
 * either and later check whether an action is still allowed. FreezeAccess and the constructor both
 * set the flags through freezeAccess, which tests each bit of a FreezingAccessType value; flags
 * are only ever set, never cleared. CheckAccess collects the requested bits whose flags are set
 * and throws RalsavelFreezingAccessException carrying just those bits. The Frozen event fires from
 * FreezeAccess only when at least one flag changes from false to true.
 */
using System;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
  [Serializable]
  public sealed class FreezingAccessProvider
  {
    #region Свойства
    
    public bool AdditionWasFrozen { get { return additionWasFrozen; } }
    public bool RemovingWasFrozen { get { return removingWasFrozen; } }
    /// <summary>
    /// This is true as soon as either kind of change is frozen.
    /// </summary>
    public bool ModificationWasFrozen { get { return AdditionWasFrozen || RemovingWasFrozen; } }

    #endregion
    
    #region Методы

    /// <summary>
    /// Repeating a call with an already-frozen type changes nothing, so no event is raised.
    /// Freezing Addition and then Addition|Removing raises the event on both calls, because the
    /// second call newly sets the removing flag.
    /// </summary>
    public void FreezeAccess(FreezingAccessType freezingAccessType)
    {
      bool accessTypeChanged = freezeAccess(freezingAccessType);
      if (accessTypeChanged)
        onFrozen();
    }

    /// <summary>
    /// Позволяет проверить, не был ли запрещен доступ к выполнению некоторых действий.
    /// В случае, если был зарпещен доступ, генерирует исключение.
    /// </summary>
    public void CheckAccess(FreezingAccessType checkingAccessType)
    {
      // For example, with only Addition frozen, checking Addition|Removing yields Addition, so the
      // exception names only the blocked part.
      FreezingAccessType accessErrorType = getAccessErrorType(checkingAccessType);
      bool haveAccessError = !AccessTypeIsNone(accessErrorType);
      if (haveAccessError)
        throw new RalsavelFreezingAccessException(accessErrorType);
    }

    public static bool AccessTypeIsNone(FreezingAccessType accessType)
    {
      return accessType == FreezingAccessType.None;
    }
    
    #endregion Методы
    
    #region Приватные методы
    
    private bool freezeAccess(FreezingAccessType freezingAccessType)
    {
      bool accessTypeChanged = false;
      // Each call sets accessTypeChanged if its flag goes from false to true, so the result is
      // true when either flag was newly set. Both calls run whatever the first one did.
      freezeItemAccess(freezingAccessType, FreezingAccessType.Addition, ref additionWasFrozen, ref accessTypeChanged);
      freezeItemAccess(freezingAccessType, FreezingAccessType.Removing, ref removingWasFrozen, ref accessTypeChanged);

      return accessTypeChanged;
    }

    private static void freezeItemAccess(FreezingAccessType freezingAccessType, FreezingAccessType freezingAccessItemType, ref bool accessFlag, ref bool accessTypeChanged)
    {
      // A flag that is already set is skipped, so freezing it again does not count as a change.
      if (!accessFlag)
      {
        bool accessItemTypeNeedFroze = accessTypeContainsItem(freezingAccessType, freezingAccessItemType);
        if (accessItemTypeNeedFroze)
        {
          accessFlag = true;
          accessTypeChanged = true;
        }
      }
    }

    private FreezingAccessType getAccessErrorType(FreezingAccessType checkingAccessType)
    {
      FreezingAccessType accessErrorType = FreezingAccessType.None;
      checkItemAccess(checkingAccessType, FreezingAccessType.Addition, ref additionWasFrozen, ref accessErrorType);
      checkItemAccess(checkingAccessType, FreezingAccessType.Removing, ref removingWasFrozen, ref accessErrorType);

      return accessErrorType;
    }

    private static void checkItemAccess(FreezingAccessType checkingAccessType, FreezingAccessType checkingAccessItemType, ref bool accessFlag, ref FreezingAccessType accessErrorType)
    {
      // Only set flags can contribute a bit; requested bits that are not frozen leave
      // accessErrorType untouched.
      if (accessFlag)
      {
        bool accessItemTypeNeedCheck = accessTypeContainsItem(checkingAccessType, checkingAccessItemType);
        if (accessItemTypeNeedCheck)
          accessErrorType |= checkingAccessItemType;
      }
    }

    private static bool accessTypeContainsItem(FreezingAccessType accessType, FreezingAccessType accessItemType)
    {
      // The enum is treated as bit flags: any overlapping bit counts as containing the item.
      return (accessType & accessItemType) != 0;
    }

    #endregion Приватные методы

    #region События

    private EventHandler ed;

    public event EventHandler Frozen
    {
      add
      {
        // Subscription is lock-free: the handler is combined onto a snapshot and published with
        // CompareExchange. The loop retries if another thread swapped the delegate in between, so
        // concurrent subscriptions are not lost.
        EventHandler current = this.ed;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler combined = (EventHandler)Delegate.Combine(previous, (Delegate)value);
          current = System.Threading.Interlocked.CompareExchange(ref this.ed, combined, previous);
        }
        while ((object)current != (object)previous);
      }
      remove
      {
        // Uses the same compare-and-retry loop as add, with Delegate.Remove in place of Combine.
        EventHandler current = this.ed;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler reduced = (EventHandler)Delegate.Remove(previous, (Delegate)value);
          current = System.Threading.Interlocked.CompareExchange(ref this.ed, reduced, previous);
        }
        while ((object)current != (object)previous);
      }
    }

    private void onFrozen()
    {
      if (ed != null)
        ed(this, EventArgs.Empty);
    }

    #endregion События

    #region Поля

    private bool additionWasFrozen;
    private bool removingWasFrozen;
    
    #endregion Поля
    
    #region Конструкторы
    
    public FreezingAccessProvider(FreezingAccessType initialFrozenAccessType = FreezingAccessType.None)
    {
      // Sets the initial flags without raising Frozen; no handler can be attached yet at this
      // point anyway.
      freezeAccess(initialFrozenAccessType);
    }
    
    #endregion Конструкторы
  }
}
