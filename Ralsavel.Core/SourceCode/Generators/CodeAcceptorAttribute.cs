using System;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Указывает, какие элементы кода может принимать в себя отмеченный элемент.
	/// </summary>
	public sealed class CodeAcceptorAttribute : CodeTargetBaseAttribute
	{

		public CodeAcceptorAttribute() {}

		/// <summary>
		/// An acceptor type without CodeAcceptorAttribute accepts every target; for the target, false
		/// is passed, so a type without CodeTargetAttribute is accepted by no collection.
		/// </summary>
		public static bool CanAccept(Type acceptorType, Type targetType)
		{
			
			CodeItemTarget acceptorTarget = GetTarget<CodeAcceptorAttribute>(acceptorType, true);
			CodeItemTarget targetTarget = GetTarget<CodeTargetAttribute>(targetType, false);

			// Note the argument order: target first, acceptor second.
			return CanAccept(targetTarget, acceptorTarget);
			
		}

	}

}
