/*
 * Immutable settings for cycle detection over executed rules: a circularity threshold and a
 * maximum group length, both defaulting to zero.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Inference
{
  [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
  public sealed class CircularityParameters
  {
    #region Constructors
    public CircularityParameters(int circularityThreshold = 0, int maxGroupLengthThreshold = 0)
    {
      Contract.Requires<ArgumentNullException>(circularityThreshold >= 0, "количество циклов для найдения циклических путей");
      Contract.Requires<ArgumentNullException>(maxGroupLengthThreshold >= 0, "maxGroupLengthThreshold");

      this.CircularityThreshold = circularityThreshold;
      this.MaxGroupLengthThreshold = maxGroupLengthThreshold;
    }
    #endregion Constructors

    #region Properties
    public int CircularityThreshold { get; private set; }

    public int MaxGroupLengthThreshold { get; private set; }

    public bool IsLengthThresholdSet
    {
      get
      {
        // Only a positive maximum counts as set; the default of 0 does not.
        bool result = this.MaxGroupLengthThreshold > 0;
        return result;
      }
    }

    public bool IsCircularityFindRequired
    {
      get
      {
        // Detection is requested only for a positive threshold, so the default of 0 turns it off.
        bool result = this.CircularityThreshold > 0;
        return result;
      }
    }
    #endregion Properties
  }
}
