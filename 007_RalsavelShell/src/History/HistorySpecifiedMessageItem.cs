/*
 * A generic history message item that carries a typed message kind in MessageType, so each
 * subclass chooses the type T used for its kinds.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.Shell.Messages;
using Ralsavel.Shared;

namespace Ralsavel.Shell.History
{
  [SuppressMessage("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers", Justification = "Explicit checking omitted by design.")]
  public abstract class HistorySpecifiedMessageItem<T> : HistoryMessageItem
  {
    #region Properties
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Explicit checking omitted by design.")]
    public T MessageType { get; private set; }
    #endregion Properties
  }
}
