namespace Raise.Presentation
{
    /// <summary>
    /// Names the code analysis categories and rules that <see cref="System.Diagnostics.CodeAnalysis.SuppressMessageAttribute"/>
    /// lines of this assembly suppress.
    /// </summary>
    internal static class CheckId
    {
        public const string Design = "Microsoft.Design";
        public const string Globalization = "Microsoft.Globalization";
        public const string Performance = "Microsoft.Performance";
        public const string Style = "Microsoft.Style";

        public const string AvoidTypeTestsNormally = "AvoidTypeTestsNormally";
        public const string MarkFieldsAsReadonly = "MarkFieldsAsReadonly";
        public const string SuggestCorrectFormatExceptionMessagePedantic = "SuggestCorrectFormatExceptionMessagePedantic";
        public const string UseBraces = "UseBraces";
    }
}
