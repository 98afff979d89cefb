/*
 * Default max count is 3; any count of zero or more is valid.
 */
namespace Ralsavel.Shared.Rules
{
    using Ralsavel.ObjectModel;

    public static class ShellRestartParametersRules
    {
        public const int DefaultMaxCount = 3;

        public static bool MaxCountIsValid(int maxCount) => maxCount >= 0;
    }
}
