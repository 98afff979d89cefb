/*
 * Serializable holder that pairs a resource name and a type string with an untyped value.
 */
using System;

namespace Ralsavel.Core.Models.Code
{
    [Serializable]
    public sealed class ResourceSetter
    {
        public string Name { get; set;}
        public string Type { get; set; }
        public object Value { get; set; }
    }
}
