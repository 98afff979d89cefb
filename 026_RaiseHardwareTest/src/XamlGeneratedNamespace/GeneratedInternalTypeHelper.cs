/*
 * Overrides the WPF InternalTypeHelper members that the XAML loader calls to reach non-public
 * types: creating instances, reading and writing properties, building delegates and attaching
 * event handlers. Each of the five overrides here returns null or does nothing, so no such work is
 * done through this helper.
 */
namespace XamlGeneratedNamespace {
    
    
    /// <summary>
    /// GeneratedInternalTypeHelper
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    public sealed class GeneratedInternalTypeHelper : global::System.Windows.Markup.InternalTypeHelper {
        
        /// <summary>
        /// CreateInstance
        /// </summary>
        protected override object CreateInstance(global::System.Type type, global::System.Globalization.CultureInfo culture) {
            // Returns null for any type and culture, so the caller gets no object rather than an
            // exception.
            return null;
        }
        
        /// <summary>
        /// GetPropertyValue
        /// </summary>
        protected override object GetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, global::System.Globalization.CultureInfo culture) {
            // Returns null whatever the property or target, so a read through here looks the same
            // as a property whose value is null.
            return null;
        }
        
        /// <summary>
        /// SetPropertyValue
        /// </summary>
        protected override void SetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, object value, global::System.Globalization.CultureInfo culture) {
        }
        
        /// <summary>
        /// CreateDelegate
        /// </summary>
        protected override global::System.Delegate CreateDelegate(global::System.Type delegateType, object target, string handler) {
            // No delegate is bound to the named handler, and null comes back for any target.
            return null;
        }
        
        /// <summary>
        /// AddEventHandler
        /// </summary>
        protected override void AddEventHandler(global::System.Reflection.EventInfo eventInfo, object target, global::System.Delegate handler) {
        }
    }
}
