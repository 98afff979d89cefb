/*
 * Base for objects reacting to a MetadataItem's events. The flags given to addHandlers pick which
 * events to subscribe, clearHandlers removes the same pairs, and derived classes override
 * OnValueChanged or OnValueProcessed.
 */
using Ralsavel.ObjectModel;
using System;

namespace Ralsavel.Shell.Metadata
{
    public abstract class MetadataItemHandler : ObjectHandler<MetadataItem, MetadataItemHandlerEvents>
    {
        protected sealed override void addHandlers(MetadataItem sender, MetadataItemHandlerEvents handlingEvents)
        {
            // The Changing flag attaches to the item's Changing event and the Changed flag to its
            // ValueProcessed event; clearHandlers uses the same mapping so removal matches.
            if (0 != (MetadataItemHandlerEvents.Changing & handlingEvents))
                sender.Changing += this.ValueChangedHandler;
            if (0 != (MetadataItemHandlerEvents.Changed & handlingEvents))
                sender.ValueProcessed += this.ValueProcessedHandler;
        }

        protected sealed override void clearHandlers(MetadataItem sender, MetadataItemHandlerEvents handlingEvents)
        {
            if (0 != (MetadataItemHandlerEvents.Changing & handlingEvents))
                sender.Changing -= this.ValueChangedHandler;
            if (0 != (MetadataItemHandlerEvents.Changed & handlingEvents))
                sender.ValueProcessed -= this.ValueProcessedHandler;
        }

        protected virtual void OnValueChanged(MetadataItem sender)
        {
        }

        protected virtual void OnValueProcessed(MetadataItem sender)
        {
        }

        protected void ValueChangedHandler(object sender, EventArgs e)
        {
            // The sender must be a MetadataItem, or the cast throws InvalidCastException.
            this.OnValueChanged((MetadataItem)sender);
        }

        protected void ValueProcessedHandler(object sender, EventArgs e)
        {
            this.OnValueProcessed((MetadataItem)sender);
        }
    }
}
