/*
 * Holds string keys for meta-rule metadata entries: select count, execute count and priority.
 */
using System;

namespace Ralsavel.Shared.Metadata
{
    public static class MetaRuleMetadata
    {
        public const String SelectCount = "SelectCount";
        public const String ExecuteCount = "ExecuteCount";
        public const String Priority = "Priority";
    }
}
