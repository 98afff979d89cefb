namespace Raise.Language.Rules
{
    using Raise.Language.Resources;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Rules for chain names, used in preconditions and invariants of chain states.
    /// </summary>
    public static class ChainRules
    {
        /// <summary>
        /// Marked Pure so contracts may call it.
        /// </summary>
        [Pure]
        public static bool NameIsValid(string name)
        {
            return default(bool);
        }
    }
}
