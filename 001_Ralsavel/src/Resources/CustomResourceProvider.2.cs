/*
 * Declares a parameterless factory delegate that returns an ICustomResource.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Resources
{
    public delegate ICustomResource CustomResourceConstructor();
}
