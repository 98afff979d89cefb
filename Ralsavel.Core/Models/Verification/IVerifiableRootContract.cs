using System;
using ObjectModelRules = Ralsavel.Core.Models.ModelRules;

namespace Ralsavel.Core.Models.Verification
{
  /// <summary>
  /// Играет роль контракта проверяемого объекта, являющегося корневым объектом для рассматриваемых проверяемых объектов.
  /// </summary>
  [System.Diagnostics.Contracts.ContractClassFor(typeof(IVerifiableRoot))]
  internal abstract class IVerifiableRootContract : IVerifiableRoot, IVerifiable
  {
    /// <summary>
    /// Выполняет проверку состояния этого объекта и всех зависимых от него объектов.
    /// </summary>
    VerificationResults IVerifiableRoot.Verify()
    {
      // Contract only: implementations must return non-null; the body throws and never runs as
      // real code.
      System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<VerificationResults>() != null);
      throw new NotSupportedException();
    }

    /// <summary>
    /// Выполняет проверку объекта без рекурсивной проверки зависимых объектов.
    /// </summary>
    VerificationChangesType IVerifiable.Verify(VerificationArguments arguments)
    {
      // Contract precondition for every IVerifiable.Verify implementation: arguments must not be
      // null.
      System.Diagnostics.Contracts.Contract.Requires(arguments != null);
      throw new NotSupportedException();
    }
  }
}
