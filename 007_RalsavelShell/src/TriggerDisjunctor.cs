/*
 * OR over a trigger collection: results combine with ||, and shouldStop reports a stop once the
 * result is true, since no later trigger can make it false.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell
{
    //     X1  X2    X1 OR X2
    //     
    //     0,  0  --     0
    //     0,  1  --     1
    //     1,  0  --     1
    //     1,  1  --     1
    public sealed class TriggerDisjunctor : TriggerCollection<ITrigger>
    {
        protected override bool getResult(bool left, bool right)
        {
            return left || right;
        }

        protected override bool shouldStop(bool result)
        {
            return result;
        }
    }
}
