/*
 * The three contexts a word type can be looked up in: If, Then and Chain.
 */
namespace Raise.Language.Model
{
    public enum WordContext
    {
        If,
        Then,
        Chain
    }
}
