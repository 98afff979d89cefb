namespace Raise.Language.Model
{
    /// <summary>
    /// Where a word may stand: the condition part, the action part, or a chain name.
    /// </summary>
    public enum WordContext
    {
        If,
        Then,
        Chain
    }
}
