/*
 * Four relative directions: forward, backward, left and right.
 */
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
