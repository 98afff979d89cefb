/*
 * Builds a step history label "stepType: step"; unlike its sibling item types, it takes the step
 * as the first parameter.
 */
namespace Ralsavel.Shell.History
{
    public sealed class HistoryStepItem : HistorySpecifiedMessageItem<HistoryStepType>
    {
        public static string GetTypeString(Step step, HistoryStepType stepType)
        {
            return string.Format("{0}: {1}", stepType, step);
        }
    }
}
