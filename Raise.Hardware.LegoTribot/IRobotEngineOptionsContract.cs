/*
 * Attaches postconditions to every IRobotEngineOptions getter: each returned value must pass the
 * matching RobotHardwareOptionsRules check, and both turn tachos share one rule.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Hardware.Rules;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
	[ContractClassFor(typeof(IRobotEngineOptions))]
	abstract class IRobotEngineOptionsContract : IRobotEngineOptions
	{
		/// <summary>
		/// The private constructor keeps this contract holder from being created directly.
		/// </summary>
		IRobotEngineOptionsContract()
		{
		}

		public Distance WheelRunDistance
		{
			get
			{
				// Any implementation's distance must pass DistanceIsValid, and Contract.Result
				// names the value being returned.
				Contract.Ensures(
					RobotHardwareOptionsRules.DistanceIsValid(Contract.Result<Distance>()));

				// Bodies only carry the conditions, and throwing lets each getter compile without
				// a real value.
				throw new NotSupportedException();
			}
		}

		public float WheelBalance
		{
			get
			{
				Contract.Ensures(
					RobotHardwareOptionsRules.BalanceIsValid(Contract.Result<float>()));
				
				throw new NotSupportedException();
			}
		}
			
		public UInt16 LeftTurnTacho
		{
			get
			{
				Contract.Ensures(
					RobotHardwareOptionsRules.TachoIsValid(Contract.Result<UInt16>()));
				
				throw new NotSupportedException();
			}
		}
		
		public UInt16 RightTurnTacho
		{
			get
			{
				Contract.Ensures(
					RobotHardwareOptionsRules.TachoIsValid(Contract.Result<UInt16>()));
				
				throw new NotSupportedException();
			}
		}
		
		public SByte SupposedPower
		{
			get
			{
				Contract.Ensures(
					RobotHardwareOptionsRules.PowerIsValid(Contract.Result<SByte>()));
				
				throw new NotSupportedException();
			}
		}
	}
}
