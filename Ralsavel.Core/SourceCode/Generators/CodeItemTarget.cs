/*
 * Holds combinable flags for code item targets. All is 15, which is the four target bits 1, 2, 4
 * and 8 combined.
 */
using System;

namespace Ralsavel.Core.SourceCode.Generators
{
    [Flags]
    public enum CodeItemTarget
    {
        None = 0,
        Class = 1,
        Namespace = 2,
        Enum = 4,
        Interface = 8,
        All = 15,
    }
}
