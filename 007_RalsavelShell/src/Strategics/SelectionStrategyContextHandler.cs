/*
 * Hooks a SelectionStrategyContext's SelectedStrategyChanged event when the StrategySelected flag
 * is requested, and forwards each raise to the overridable OnStrategySelected with the typed
 * context. The sealed addHandlers and clearHandlers keep the subscription logic fixed, so
 * subclasses override only that callback.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
  public class SelectionStrategyContextHandler : ObjectHandler<SelectionStrategyContext, SelectionStrategyContextHandlerEvents>
  {
    /// <summary>
    /// This is empty by default, so a handler that is not subclassed subscribes but does nothing
    /// when a strategy is selected.
    /// </summary>
    protected virtual void OnStrategySelected(SelectionStrategyContext sender)
    {
    }

    protected void StrategySelectedHandler(object sender, EventArgs e)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentNullException>(e != null, "e");

      // The cast assumes the event source is a SelectionStrategyContext; any other sender throws
      // InvalidCastException.
      this.OnStrategySelected((SelectionStrategyContext)sender);
    }

    protected sealed override void addHandlers(
      SelectionStrategyContext sender,
      SelectionStrategyContextHandlerEvents handlingEvents)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      // None is rejected because it names no event to attach.
      Contract.Requires<ArgumentOutOfRangeException>(handlingEvents != SelectionStrategyContextHandlerEvents.None, "handlingEvents");

      // Only the StrategySelected flag leads to a subscription.
      if ((handlingEvents & SelectionStrategyContextHandlerEvents.StrategySelected) != 0)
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

      // This uses the same flag test as addHandlers, so clearing with the flags used to add
      // removes that subscription.
      if ((handlingEvents & SelectionStrategyContextHandlerEvents.StrategySelected) != 0)
      {
        sender.SelectedStrategyChanged -= this.StrategySelectedHandler;
      }
    }
  }
}
