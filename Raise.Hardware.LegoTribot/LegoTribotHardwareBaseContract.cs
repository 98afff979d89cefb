/*
 * States the contract for CreateBrick overrides: callers must pass non-null options, and overrides
 * must return a non-null brick.
 */
using System;
using System.Diagnostics.Contracts;
using NKH.MindSqualls.MotorControl;

namespace Raise.Hardware.LegoTribot
{
	[ContractClassFor(typeof(LegoTribotHardwareBase))]
	abstract class LegoTribotHardwareBaseContract : LegoTribotHardwareBase
	{
		LegoTribotHardwareBaseContract() 
		{}

		protected override McNxtBrick CreateBrick(IRobotHardwareOptions options)
		{
			Contract.Requires(options != null);
			Contract.Ensures(Contract.Result<McNxtBrick>() != null);
			
			// The body exists only to hold the conditions above.
			throw new NotSupportedException();
		}
	}
}
