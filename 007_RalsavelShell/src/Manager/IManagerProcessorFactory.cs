/*
 * Factory contract that builds a manager processor from manager records.
 */
using System.Collections.Generic;

namespace Ralsavel.Shell.Manager
{
    public interface IManagerProcessorFactory
    {
        ManagerProcessor CreateManagerProcessor(IEnumerable<ManagerRecord> records);
    }
}
