/*
 * The glyph type named Zero, whose single value is also Zero.
 */
namespace Raise.Language.Model
{
    public sealed class ZeroGlyph : Glyph
    {
        public const string Name = "Zero";
        public const string SingletonValue = "Zero";
    }
}
