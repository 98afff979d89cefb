using System;

namespace Ralsavel.Shell
{
	/// <summary>
	/// A type that has only a name. Its value operations always throw NotSupportedException.
	/// </summary>
	[Serializable]
	public sealed class VariableFakeType : VariableType
	{
		public VariableFakeType(string name) : base(name, EmptyContractItems, null) { }

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			throw new NotSupportedException();
		}

		protected override object getCheckedObject(object obj)
		{
			throw new NotSupportedException();
		}

		protected override object parse(string value)
		{
			throw new NotSupportedException();
		}
	}
}
