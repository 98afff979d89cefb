/*
 * Supplies a localized resource value to a XAML property and keeps weak references to the objects
 * that received it, so the value can be written again later. ProvideValue records the target
 * property and object, passes the extension to LocalizationManager.AddLocalization, and returns
 * the looked-up value. UpdateTargetValue re-reads the resource and writes it to each recorded
 * target that still exists, and IsAlive reports whether any such target remains. The lookup uses
 * LocalizationManager.ResourceManager at call time, with an optional composite Format applied to
 * the result.
 */
using System;
using System.Windows;
using System.Reflection;
using System.Resources;
using System.Windows.Markup;
using System.Diagnostics.Contracts;
using System.Collections.Generic;

namespace Raise.Presentation.Localization.Xaml
{
    [ContentProperty("Key"), MarkupExtensionReturnType(typeof(object))]
    public class LocExtension : MarkupExtension
    {
        /// <summary>
        /// Holds either a DependencyProperty or a PropertyInfo taken from the XAML target, and
        /// decides which branch UpdateTargetValue takes.
        /// </summary>
        private object targetProperty;
        private WeakReference targetObject;
        /// <summary>
        /// Only the single reference is used normally; the list replaces it once ProvideValue sees
        /// a target that is not a DependencyObject, and then collects each later instance.
        /// </summary>
        private List<WeakReference> targetObjects;
        private string key;
        private string format;

        public LocExtension()
        { }
        public LocExtension(string key)
        {
            this.Key = key;
        }
        private object getLocalizedValue()
        {
            return GetLocalizedValue(this.Key, this.Format);
        }
        /// <summary>
        /// A null or empty key, or a missing ResourceManager, gives string.Empty, and an absent key
        /// throws. For example, with format "{0}:" and a resource of "Name", the result is "Name:".
        /// </summary>
        private static object GetLocalizedValue(string key, string format)
        {
            if (string.IsNullOrEmpty(key))
                return string.Empty;
            var resourceManager = LocalizationManager.ResourceManager;
            object result;
            if (resourceManager == null)
                result = string.Empty;
            else
            {
                result = resourceManager.GetObject(key);
                if (result == null)
                    throw new ArgumentOutOfRangeException("key", key, "Resource not found.");
            }
            return string.IsNullOrEmpty(format) ? result : string.Format(format, result);
        }

        /// <summary>
        /// True if any reference in the list still has a live target; otherwise reflects the single
        /// target.
        /// </summary>
        internal bool IsAlive
        {
            get
            {
                if (targetObjects != null)
                {
                    foreach (var item in targetObjects)
                    {
                        Contract.Assume(item != null);
                        if (item.IsAlive)
                            return true;
                    }

                    return false;
                }
                return targetObject.IsAlive;
            }

        }
        /// <summary>
        /// Re-evaluates the resource for every recorded target so that a changed ResourceManager
        /// takes effect; collected targets are skipped because their Target is then null.
        /// </summary>
        internal void UpdateTargetValue()
        {
            var target = this.targetProperty;
            if (target == null)
                return;
            if (target is DependencyProperty)
            {
                if (targetObject != null)
                {
                    var depObj = targetObject.Target as DependencyObject;
                    if (depObj != null)
                        depObj.SetValue((DependencyProperty)target, getLocalizedValue());
                }
                else
                {
                    if (targetObjects != null)
                    {
                        foreach (var item in targetObjects)
                        {
                            var depObj = item.Target as DependencyObject;
                            if (depObj != null)
                                depObj.SetValue((DependencyProperty)target, getLocalizedValue());
                        }
                    }
                }
            }
            else if (target is PropertyInfo)
            {
                var result = targetObject.Target;
                if (result != null)
                    ((PropertyInfo)target).SetValue(result, getLocalizedValue(), null);
            }
        }

        public string Key { get { return key; } set { key = value; } }
        public string Format { get { return format; } set { format = value; } }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            Contract.Requires<ArgumentNullException>(serviceProvider != null);
            IProvideValueTarget provideValueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (provideValueTarget != null)
            {
                if (provideValueTarget.TargetProperty is DependencyProperty)
                {
                    targetProperty = provideValueTarget.TargetProperty;

                    if (provideValueTarget.TargetObject is DependencyObject)
                    {
                        var weakReference = new WeakReference(provideValueTarget.TargetObject);

                        // Once the list exists, later targets are only added, so the extension is
                        // registered with LocalizationManager only once.
                        if (targetObjects != null)                        
                            targetObjects.Add(weakReference);                                                    
                        else
                        {
                            targetObject = weakReference;
                            LocalizationManager.AddLocalization(this);

                        }
                    }
                    else
                    {
                        // Returning the extension itself makes WPF call ProvideValue again for
                        // each object later built from this target, and those calls then reach the
                        // list branch above.
                        targetObjects = new List<WeakReference>();
                        LocalizationManager.AddLocalization(this);
                        return this;
                    }
                }
                else if (provideValueTarget.TargetProperty is PropertyInfo)
                {
                    targetProperty = provideValueTarget.TargetProperty;
                    // The PropertyInfo case keeps a single target, and a later call replaces it.
                    targetObject = new WeakReference(provideValueTarget.TargetObject);
                    LocalizationManager.AddLocalization(this);
                }
            }
            return getLocalizedValue();
        }
    }
}
