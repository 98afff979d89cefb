/*
 * Declares a regex provider with a group name and a GetRegex method.
 */
using System.Text.RegularExpressions;

namespace Ralsavel.Core.SourceCode
{
    public interface ICodeRegex
    {
        string GroupName { get; }
        Regex GetRegex();
    }
}
