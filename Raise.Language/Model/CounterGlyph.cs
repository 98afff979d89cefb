/*
 * The glyph type named Counter; its internal constructor passes Counter as both the type name and
 * the value.
 */
namespace Raise.Language.Model
{
    public sealed class CounterGlyph : Glyph
    {
        public const string Name = "Counter";
        public const string SingletonValue = "Counter";

        internal CounterGlyph()
            : base(Name, SingletonValue)
        {
        }
    }
}
