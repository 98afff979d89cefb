/*
 * Keeps one StringProxy per standard dialog button caption, from OK to Defaults.
 */
using Raise.ObjectModel;
using Raise.Presentation.Properties;

namespace Raise.Presentation.Names
{
    public static class ButtonNames
    {
        /// <summary>
        /// A lambda is passed instead of the string, so Resources.Button_OK is looked up through
        /// ResourceManager.GetString with the current Resources.Culture each time the proxy calls
        /// the delegate, not once at class load.
        /// </summary>
        private static readonly StringProxy ok = new StringProxy(() => Resources.Button_OK);
        private static readonly StringProxy cancel = new StringProxy(() => Resources.Button_Cancel);
        private static readonly StringProxy yes = new StringProxy(() => Resources.Button_Yes);
        private static readonly StringProxy no = new StringProxy(() => Resources.Button_No);
        private static readonly StringProxy abort = new StringProxy(() => Resources.Button_Abort);
        private static readonly StringProxy retry = new StringProxy(() => Resources.Button_Retry);
        private static readonly StringProxy ignore = new StringProxy(() => Resources.Button_Ignore);
        private static readonly StringProxy defaults = new StringProxy(() => Resources.Button_Defaults);
    }
}
