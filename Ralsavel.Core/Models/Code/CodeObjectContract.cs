using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет класс определяющия контрагента соблюдения контрактов для <see cref="CodeObject"/>.
	/// </summary>
	/// <remarks>
	/// См. статью по адресу:
	/// http://msdn.microsoft.com/en-us/library/system.diagnostics.contracts.contractclass.aspx
	/// </remarks>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[ContractClassFor(typeof(CodeObject))]
	internal abstract class CodeObjectContract : CodeObject
	{
		/// <summary>
		/// Определяет методику проверки модели.
		/// </summary>
		/// <param name="arguments">Аргументы верификации, в которые может помещаться информация о возникших ошибках.</param>
		/// <remarks>См. статью по адресу:
		/// http://social.msdn.microsoft.com/forums/en-US/codecontracts/thread/e2d24536-9f52-48cf-befa-0a2dcd584b4a.
		/// </remarks>
		protected override void verify(VerificationArguments arguments)
		{
			// A contract class is not meant to run, so this body only throws.
			throw new NotSupportedException();
		}
	}
}
