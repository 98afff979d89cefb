using System.Collections.Generic;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Inference
{
	/// <summary>
	/// Стек шагов логического вывода, к которым возможен откат.
	/// </summary>
	public sealed class InferenceStepStack : ObjectStack<InferenceStep>
	{
		public InferenceStepStack(IEnumerable<InferenceStep> items = null)
			: base(items, false)
		{
		}
	}
}
