using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
  /// <summary>
  /// Adapts a SelectionStrategyContext's SelectedStrategyChanged event to the OnStrategySelected
  /// override.
  /// </summary>
  public class SelectionStrategyContextHandler : ObjectHandler<SelectionStrategyContext, SelectionStrategyContextHandlerEvents>
  {
    protected virtual void OnStrategySelected(ConflictStrategyContext sender)
    {
    }

    protected void StrategySelectedHandler(object sender, EventArgs e)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentNullException>(e != null, "e");

      // The sender is cast to ConflictStrategyContext although the subscribed source is a
      // SelectionStrategyContext; the cast succeeds only if that object is also a
      // ConflictStrategyContext.
      this.OnStrategySelected((ConflictStrategyContext)sender);
    }

    protected sealed override void addHandlers(
      SelectionStrategyContext sender,
      SelectionStrategyContextHandlerEvents handlingEvents)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentOutOfRangeException>(handlingEvents != SelectionStrategyContextHandlerEvents.None, "handlingEvents");

      // Only the SelectedStrategyChanged flag leads to a subscription.
      if ((handlingEvents & SelectionStrategyContextHandlerEvents.SelectedStrategyChanged) != 0)
      {
        sender.SelectedStrategyChanged += this.StrategySelectedHandler;
      }
    }

    protected sealed override void clearHandlers(
      SelectionStrategyContext sender,
      SelectionStrategyContextHandlerEvents handlingEvents)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentOutOfRangeException>(handlingEvents != SelectionStrategyContextHandlerEvents.None, "handlingEvents");

      // Must match addHandlers' flag test so the same handler is detached.
      if ((handlingEvents & SelectionStrategyContextHandlerEvents.SelectedStrategyChanged) != 0)
      {
        sender.SelectedStrategyChanged -= this.StrategySelectedHandler;
      }
    }
  }
}
