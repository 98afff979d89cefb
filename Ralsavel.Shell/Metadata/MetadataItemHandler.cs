/*
 * Forwards ValueChanged and ValueProcessed events from metadata items to the overridable
 * OnValueChanged and OnValueProcessed. It subscribes only to the events whose flags are set in the
 * handling mask. addHandlers and clearHandlers test the same flags, so detaching with the mask
 * used for attaching removes exactly the handlers that were added.
 */
using System;
namespace Ralsavel.Shell.Metadata
{
public abstract class MetadataItemHandler : Ralsavel.ObjectModel.ObjectHandler<MetadataItem, MetadataItemHandlerEvents>
{
protected virtual void OnValueChanged(MetadataItem sender)
{
}
protected virtual void OnValueProcessed(MetadataItem sender)
{
}
protected void ValueChangedHandler(object sender, EventArgs e)
{
// The cast assumes a MetadataItem raised the event, as holds for subscriptions made in
// addHandlers.
OnValueChanged((MetadataItem)sender);
}
protected void ValueProcessedHandler(object sender, EventArgs e)
{
OnValueProcessed((MetadataItem)sender);
}
protected MetadataItemHandler(MetadataItemHandlerEvents handlingEvents)
: base(handlingEvents)
{
}
protected sealed override void addHandlers(MetadataItem sender, MetadataItemHandlerEvents handlingEvents)
{
if ((handlingEvents & MetadataItemHandlerEvents.ValueChanged) != 0)
{
sender.ValueChanged += this.ValueChangedHandler;
}
if ((handlingEvents & MetadataItemHandlerEvents.ValueProcessed) != 0)
{
sender.ValueProcessed += this.ValueProcessedHandler;
}
}
protected sealed override void clearHandlers(MetadataItem sender, MetadataItemHandlerEvents handlingEvents)
{
if ((handlingEvents & MetadataItemHandlerEvents.ValueChanged) != 0)
{
sender.ValueChanged -= this.ValueChangedHandler;
}
if ((handlingEvents & MetadataItemHandlerEvents.ValueProcessed) != 0)
{
sender.ValueProcessed -= this.ValueProcessedHandler;
}
}
}
}
