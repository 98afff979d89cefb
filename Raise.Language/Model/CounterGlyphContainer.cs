/*
 * Holds a container of CounterGlyph items that gets one CounterGlyph added at construction, and
 * reports CounterGlyph.Name as its glyph type name, which the contract requires to pass
 * GlyphRules.TypeNameIsValid.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Raise.Language.Rules;






namespace Raise.Language.Model
{
  internal sealed class CounterGlyphContainer
      : GlyphContainer<CounterGlyph>
  {
    public CounterGlyphContainer()
      : base(true)
    {
      AddGlyph(new CounterGlyph());
    }

    public override string GlyphTypeName
    {
      get
      {
        #region Code contracts
        Contract.Ensures(GlyphRules.TypeNameIsValid(Contract.Result<string>()));
        #endregion
        string result = CounterGlyph.Name;
        return result;
      }
    }

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
      base.ObjectInvariant();
    }
  }
}
