/*
 * AND over a trigger collection: results combine with &&, and shouldStop reports a stop once the
 * result is false, since no later trigger can make it true.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell
{
    //     X1  X2    X1 AND X2
    //     
    //     0,  0  --     0
    //     0,  1  --     0
    //     1,  0  --     0
    //     1,  1  --     1
    public sealed class TriggerConjunctor : TriggerCollection<ITrigger>
    {
        protected override bool getResult(bool left, bool right)
        {
            return left && right;
        }

        protected override bool shouldStop(bool result)
        {
            return !result;
        }
    }
}
