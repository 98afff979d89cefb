/*
 * CreateWord needs a non-null word type name and must return a non-null word; both glyph values
 * may be null, since no condition is placed on them.
 */
using System;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
    [ContractClassFor(typeof(IWordFabric))]
    internal abstract class IWordFabricContract : IWordFabric
    {
        T IWordFabric.CreateWord<T>(string wordTypeName, string primaryGlyphValue, string secondaryGlyphValue)
        {
            Contract.Requires<ArgumentNullException>(wordTypeName != null);
            Contract.Ensures(Contract.Result<T>() != null);

            return default(T);
        }
    }
}
