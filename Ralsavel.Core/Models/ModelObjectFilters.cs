/*
 * Provides ready-made ModelObjectFilter instances that select objects by the Type of their Class.
 */
using System;

namespace Ralsavel.Core.Models
{
    public static class ModelObjectFilters
    {
        /// <summary>
        /// None is a null delegate, so calling it directly would throw a NullReferenceException. It
        /// stands for passing no filter at all.
        /// </summary>
        public static readonly ModelObjectFilter None = null;
        /// <summary>
        /// Accepts an object only when its class type is Normal; a null objectData or Class would
        /// throw.
        /// </summary>
        public static readonly ModelObjectFilter NormalTypeOnly = delegate(ModelObjectData objectData)
        {
            return (objectData.Class.Type == ModelClassType.Normal);
        };
        public static readonly ModelObjectFilter PropertyProviderTypeOnly = delegate(ModelObjectData objectData)
        {
            return (objectData.Class.Type == ModelClassType.PropertyProvider);
        };
    }
}
