using System;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Specifies whether a C# code generator target can accept target items with special target specified.
	/// </summary>
	public sealed class CodeAcceptorAttribute : CodeTargetBaseAttribute
	{
		/// <summary>
		/// Constructs the instance all parameters as default.
		/// </summary>
		public CodeAcceptorAttribute()
			: base()
		{
			// Unless Target is set explicitly, an acceptor accepts all targets.
			this.Target = CodeItemTarget.All;
		}

		/// <summary>
		/// Gets whether acceptor accepts a specified target type and throws an exception if acceptor or target are null.
		/// </summary>
		/// <param name="acceptorType"></param>
		/// <param name="targetType"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException">If acceptorType or targetType is null.</exception>
		/// <exception cref="ArgumentException">If acceptorType doesn't have CodeAcceptorAttribute.</exception>
		public static bool CanAccept(Type acceptorType, Type targetType)
		{
			acceptorType.CheckExpectedParameter("acceptorType");
			targetType.CheckExpectedParameter("targetType");

			// Both lookups pass false, so a type without attributes yields None. A target type
			// without a CodeTarget attribute is therefore accepted by any acceptor.
			return CanAccept(GetTarget<CodeAcceptorAttribute>(acceptorType, false), GetTarget<CodeTargetAttribute>(targetType, false));
		}
	}
}
