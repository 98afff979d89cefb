/*
 * Attaches to a ConfidenceStrategyContext's SelectedStrategyChanged event when the
 * StrategySelected flag is requested, and forwards each raise to the overridable
 * OnStrategySelected with the typed context. Because addHandlers and clearHandlers are sealed,
 * subclasses can react only through that callback.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
  public class ConfidenceStrategyContextHandler : ObjectHandler<ConfidenceStrategyContext, ConfidenceStrategyContextHandlerEvents>
  {
    protected virtual void OnStrategySelected(ConfidenceStrategyContext sender)
    {
    }

    protected void StrategySelectedHandler(object sender, EventArgs e)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentNullException>(e != null, "e");

      // The sender is cast back to the context so that overrides receive the typed source; a
      // sender of any other type fails the cast.
      this.OnStrategySelected((ConfidenceStrategyContext)sender);
    }

    protected sealed override void addHandlers(
      ConfidenceStrategyContext sender,
      ConfidenceStrategyContextHandlerEvents handlingEvents)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      // None is rejected because it selects no event to attach.
      Contract.Requires<ArgumentOutOfRangeException>(handlingEvents != ConfidenceStrategyContextHandlerEvents.None, "handlingEvents");

      // Flags test: only subscribes when StrategySelected is among the requested events, so
      // other flags are ignored here.
      if ((handlingEvents & ConfidenceStrategyContextHandlerEvents.StrategySelected) != 0)
      {
        sender.SelectedStrategyChanged += this.StrategySelectedHandler;
      }
    }

    protected sealed override void clearHandlers(
      ConfidenceStrategyContext sender,
      ConfidenceStrategyContextHandlerEvents handlingEvents)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentOutOfRangeException>(handlingEvents != ConfidenceStrategyContextHandlerEvents.None, "handlingEvents");

      // This uses the same flag test as addHandlers, so passing the flags used there removes
      // exactly that subscription.
      if ((handlingEvents & ConfidenceStrategyContextHandlerEvents.StrategySelected) != 0)
      {
        sender.SelectedStrategyChanged -= this.StrategySelectedHandler;
      }
    }
  }
}
