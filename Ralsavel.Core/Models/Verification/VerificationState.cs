/*
 * Holds two item counts, critical and non-critical, as an immutable value and compares snapshots
 * of them. Equality needs both counts to match, while GetChangesType reports which count differs
 * from an earlier state, with critical differences taking priority.
 */
using System;

namespace Ralsavel.Core.Models.Verification
{
  public struct VerificationState : IEquatable<VerificationState>
  {
    private readonly int criticalItemsCount;
    private readonly int nonCriticalItemsCount;

    public static bool operator ==(VerificationState token1, VerificationState token2)
    {
      return token1.Equals(token2);
    }

    public static bool operator !=(VerificationState token1, VerificationState token2)
    {
      return !token1.Equals(token2);
    }

    internal VerificationState(int criticalItemsCount, int nonCriticalItemsCount)
    {
      this.criticalItemsCount = criticalItemsCount;
      this.nonCriticalItemsCount = nonCriticalItemsCount;
    }

    /// <summary>
    /// Critical is checked first, so (3,5) against (2,1) gives CriticalChanges, and (3,5) against
    /// (3,4) gives NonCriticalChanges.
    /// </summary>
    public VerificationChangesType GetChangesType(VerificationState previousState)
    {
      if (criticalItemsCount != previousState.criticalItemsCount)
      {
        return VerificationChangesType.CriticalChanges;
      }

      if (nonCriticalItemsCount != previousState.nonCriticalItemsCount)
      {
        return VerificationChangesType.NonCriticalChanges;
      }

      return VerificationChangesType.NoChanges;
    }

    public override int GetHashCode()
    {
      // Hashing only the critical count stays consistent with Equals, since equal states share it.
      return criticalItemsCount;
    }

    public bool Equals(VerificationState other)
    {
      return
        criticalItemsCount == other.criticalItemsCount &&
        nonCriticalItemsCount == other.nonCriticalItemsCount;
    }

    public override bool Equals(object obj)
    {
      // Null and other types fail this test and give false.
      if (!(obj is VerificationState))
      {
        return false;
      }

      return Equals((VerificationState)obj);
    }
  }
}
