using System;

namespace Ralsavel.Debug.Tests
{
    /// <summary>
    /// Test results in a form that can be compared with the results saved in a pattern.
    /// </summary>
    public interface ITestEquatableResults : IEquatable<ITestEquatableResults>
    {
    }
}
