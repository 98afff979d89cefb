/*
 * Wraps a Trigger so the trigger can be updated when the knowledge item it targets is removed or
 * renamed. The name comparisons use string equality with ==, so they are case-sensitive.
 */
using System;

using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
    [Serializable]
    public sealed class KnowledgeReferencedTrigger
    {
        private readonly Trigger trigger;
        public Trigger Trigger
        {
            get { return this.trigger; }
        }
        internal KnowledgeReferencedTrigger(Trigger trigger)
        {
            this.trigger = trigger;
        }
        /// <summary>
        /// If this trigger targets the removed name, it clears TargetName and resets Type to
        /// Default, so the trigger no longer points at the removed name.
        /// </summary>
        internal void Remove(string name)
        {
            if (this.Trigger.TargetName == name)
            {
                this.Trigger.TargetName = null;
                this.Trigger.Type = TriggerType.Default;
            }
        }
        /// <summary>
        /// Only a trigger whose TargetName equals oldName is retargeted, and its Type is left
        /// unchanged.
        /// </summary>
        internal void Rename(string oldName, string newName)
        {
            if (this.Trigger.TargetName == oldName)
            {
                this.Trigger.TargetName = newName;
            }
        }
    }
}
