/*
 * Acts as the Code Contracts contract class for IRobotEngineOptions, tied to it by
 * ContractClassFor. Its getters state no Contract conditions and throw NotSupportedException,
 * since the contract tools read this class rather than run it.
 */
using System;
using System.Diagnostics.Contracts;

namespace SelreNor.Raise.Hardware.LegoTribot {
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is class for contract, so mustn't follow all rules. Generation of this decreases need for same code.")]
  [ContractClassFor(typeof(IRobotEngineOptions))]
  internal abstract class IRobotEngineOptionsContract : IRobotEngineOptions {
    /// <summary>
    /// Together with the abstract modifier, the private constructor keeps any instance of this
    /// class from being created.
    /// </summary>
    private IRobotEngineOptionsContract() : base() {}

    public SelreNor.Raise.Measures.Distance WheelRunDistance {
      get { throw new NotSupportedException(); }
    }

    public float WheelBalance {
      get { throw new NotSupportedException(); }
    }

    public ushort LeftTurnTacho {
      get { throw new NotSupportedException(); }
    }

    public ushort RightTurnTacho {
      get { throw new NotSupportedException(); }
    }

    public sbyte SupposedPower {
      get { throw new NotSupportedException(); }
    }
  }
}
