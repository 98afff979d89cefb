/*
 * Stores an initial object at construction and a checking object set once through
 * SetCheckingObject. A second call after a non-null object was set throws
 * MethodAccessProviderReinit. Check throws KnowledgeMethodAccessFailed unless both are the same
 * reference.
 */
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
    public sealed class KnowledgeMethodAccessProvider
    {
        private readonly object initialObject;

        private object checkingObject;

        public KnowledgeMethodAccessProvider(object initialObject)
        {
            this.initialObject = initialObject;
        }

        public void SetCheckingObject(object checkingObject)
        {
            if (this.checkingObject != null)
                throw new RalsavelShellException(RalsavelShellException.MethodAccessProviderReinit);

            this.checkingObject = checkingObject;
        }

        public void Check()
        {
            if (!ReferenceEquals(checkingObject, initialObject))
                throw new RalsavelShellException(RalsavelShellException.KnowledgeMethodAccessFailed);
        }
    }
}
