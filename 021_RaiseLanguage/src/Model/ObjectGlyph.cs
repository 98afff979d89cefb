/*
 * The glyph type named Object, whose single value is also Object.
 */
namespace Raise.Language.Model
{
    public sealed class ObjectGlyph : Glyph
    {
        public const string Name = "Object";
        public const string SingletonValue = "Object";
    }
}
