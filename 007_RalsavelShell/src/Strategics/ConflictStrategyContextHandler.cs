/*
 * Subscribes to a ConflictStrategyContext's SelectedStrategyChanged event when the
 * StrategySelected flag is requested, and turns each raise into a call to the overridable
 * OnStrategySelected with the typed context. Because addHandlers and clearHandlers are sealed,
 * subclasses customize only that callback.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Strategics;

namespace Ralsavel.Shell.Strategics
{
  public class ConflictStrategyContextHandler : ObjectHandler<ConflictStrategyContext, ConflictStrategyContextHandlerEvents>
  {
    /// <summary>
    /// Does nothing by default; subclasses override it to react when a strategy is selected.
    /// </summary>
    protected virtual void OnStrategySelected(ConflictStrategyContext sender)
    {
    }

    protected void StrategySelectedHandler(object sender, EventArgs e)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentNullException>(e != null, "e");

      // The sender is cast back to the context; a sender of any other type fails the cast.
      this.OnStrategySelected((ConflictStrategyContext)sender);
    }

    protected sealed override void addHandlers(
      ConflictStrategyContext sender,
      ConflictStrategyContextHandlerEvents handlingEvents)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentOutOfRangeException>(handlingEvents != ConflictStrategyContextHandlerEvents.None, "handlingEvents");

      // Only subscribes when the StrategySelected flag is set; None is rejected by the
      // contract above.
      if ((handlingEvents & ConflictStrategyContextHandlerEvents.StrategySelected) != 0)
      {
        sender.SelectedStrategyChanged += this.StrategySelectedHandler;
      }
    }

    protected sealed override void clearHandlers(
      ConflictStrategyContext sender,
      ConflictStrategyContextHandlerEvents handlingEvents)
    {
      Contract.Requires<ArgumentNullException>(sender != null, "sender");
      Contract.Requires<ArgumentOutOfRangeException>(handlingEvents != ConflictStrategyContextHandlerEvents.None, "handlingEvents");

      // This uses the same flag test as addHandlers, so the removal matches the subscription made
      // there.
      if ((handlingEvents & ConflictStrategyContextHandlerEvents.StrategySelected) != 0)
      {
        sender.SelectedStrategyChanged -= this.StrategySelectedHandler;
      }
    }
  }
}
