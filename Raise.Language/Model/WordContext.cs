namespace Raise.Language.Model
{
    /// <summary>
    /// Where a word may stand: the condition part, the action part, or a chain name.
    /// </summary>
    public enum WordContext
    {
        If,
        Then,
        Chain,

        // Other names the callers use for the same three contexts.
        Code = If,
        Statement = If,
        Model = Then,
        Sentence = Then,
        Path = Chain
    }
}
