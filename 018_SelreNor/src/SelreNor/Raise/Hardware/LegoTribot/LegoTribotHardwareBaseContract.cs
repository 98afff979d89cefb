/*
 * Contract class for LegoTribotHardwareBase, linked by ContractClassFor; CreateBrick adds no
 * conditions and throws NotSupportedException if called.
 */
using System;
using System.Diagnostics.Contracts;

namespace SelreNor.Raise.Hardware.LegoTribot {
  [ContractClassFor(typeof(LegoTribotHardwareBase))]
  internal abstract class LegoTribotHardwareBaseContract : LegoTribotHardwareBase {
    private LegoTribotHardwareBaseContract() : base() { }

    protected override NKH.MindSqualls.MotorControl.McNxtBrick CreateBrick(IRobotHardwareOptions options) {
      throw new NotSupportedException();
    }
  }
}
