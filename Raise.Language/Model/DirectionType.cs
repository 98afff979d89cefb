/*
 * Names the four directions a direction value can take.
 */
using Raise.Language.Rules;

namespace Raise.Language.Model
{
    public enum DirectionType
    {
        Forward,
        Backward,
        Left,
        Right
    }
}
