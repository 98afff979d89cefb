/*
 * Knowledge that owns a trigger, adding a trigger check and a way to filter items by their trigger
 * response.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Shell
{
    public abstract class KnowledgeComprisingTrigger : Knowledge
    {
        public ITrigger Trigger { get; private set; }

        public bool GetTriggerResponse()
        {
            // A non-terminal trigger is still evaluated, with execution checks ignored, but the
            // result always counts as false.
            if (this.Trigger.IsTerminal())
                return this.Trigger.GetResponse();
            this.IgnoreKnowledgeExecution(() => { this.Trigger.GetResponse(); });
            return false;
        }

        internal override void Check()
        {
            base.Check();
            this.Trigger.Check();
        }

        public static IEnumerable<T> GetKnowledges<T>(IEnumerable<T> items, bool useSingleThreading) where T : KnowledgeComprisingTrigger
        {
            // This branch filters lazily and re-evaluates triggers on each enumeration; the other
            // evaluates every item once into an array.
            if (useSingleThreading)
                return items.Where((knowledge) => { return knowledge.GetTriggerResponse(); });
            var itemsArrayResult = Array.FindAll(items.ToArray(), (knowledge) => { return knowledge.GetTriggerResponse(); });
            return itemsArrayResult;
        }
    }
}
