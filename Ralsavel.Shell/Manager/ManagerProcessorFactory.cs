/*
 * Creates ManagerProcessor instances from a configurable processor type and task limit. Setting
 * CreatorType validates the type and caches its constructor through
 * ManagerProcessor.CheckTypeAndGetConstructor. CreateManagerProcessor passes that constructor and
 * the records to ManagerProcessor.Create, together with a setup callback that applies MaxTaskCount
 * and then calls the overridable setupManagerProcessor hook.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Manager
{
    public class ManagerProcessorFactory : IManagerProcessorFactory
    {
        #region Property MaxTaskCount

        /// <summary>
        /// Stays at zero until MaxTaskCount is assigned; the constructor does not set it. The
        /// setter accepts only values that ManagerProcessor.MaxTaskCountIsValid approves.
        /// </summary>
        private int maxTaskCount;
        public int MaxTaskCount
        {
            get
            {
                return maxTaskCount;
            }
            set
            {
                if (ManagerProcessor.MaxTaskCountIsValid(value) == false)
                    throw new ArgumentOutOfRangeException("MaxTaskCount");
                maxTaskCount = value;
            }
        }

        #endregion

        #region Property CreatorType

        private System.Type creatorType;
        private ConstructorInfo managerProcessorConstructor;
        public Type CreatorType
        {
            get
            {
                return creatorType;
            }
            set
            {
                if (ReferenceEquals(value, null))
                    throw new ArgumentNullException("CreatorType");
                // The constructor is looked up before creatorType is assigned. If the type is
                // rejected and this line throws, the previous type and cached constructor stay in
                // place.
                managerProcessorConstructor = ManagerProcessor.CheckTypeAndGetConstructor(value);
                creatorType = value;
            }
        }

        #endregion

        public ManagerProcessorFactory(Type creatorType)
        {
            CreatorType = creatorType;
        }
        public ManagerProcessor CreateManagerProcessor(IEnumerable<ManagerRecord> records)
        {
            ManagerProcessor result = ManagerProcessor.Create(managerProcessorConstructor, records, p =>
            {
                // MaxTaskCount is read when each processor is created, so changing it later does
                // not affect processors that already exist.
                p.MaxTaskCount = MaxTaskCount;
                setupManagerProcessor(p);
            });
            return result;
        }

        /// <summary>
        /// Hook for subclasses. It runs inside the creation callback after MaxTaskCount has been
        /// applied, and the default does nothing.
        /// </summary>
        protected virtual void setupManagerProcessor(ManagerProcessor processor)
        {
        }
    }
}
