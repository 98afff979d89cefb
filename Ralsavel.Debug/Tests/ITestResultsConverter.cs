/*
 * Maps any test result to TOutput; it is covariant, so a converter can be used wherever a less
 * derived output type is expected.
 */
using System;

namespace Ralsavel.Debug.Tests
{
    public interface ITestResultsConverter<out TOutput>
        where TOutput : TestResultsBase
    {
        TOutput Convert(TestResultsBase results);
    }
}
