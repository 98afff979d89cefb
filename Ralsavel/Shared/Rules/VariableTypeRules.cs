/*
 * Validation rules for variable types: a name must be non-empty, and a real-type epsilon must be
 * strictly positive.
 */
namespace Ralsavel.Shared.Rules
{
    public static class VariableTypeRules
    {
        /// <summary>
        /// Default epsilon for real types; it passes EpsilonIsValid.
        /// </summary>
        public const double DefaultRealTypeEpsilon = 1E-10;


        #region Interface

        public static bool NameIsValid(string name)
        {
            return !string.IsNullOrEmpty(name);
        }
        public static bool EpsilonIsValid(double epsilon)
        {
            // Zero, negatives and NaN all fail, since NaN > 0 is false.
            return epsilon > 0;
        }

        public static void ValidateName(string name)
        {
            if (!VariableTypeRules.NameIsValid(name))
            {
                // Null and empty names both end up here.
                throw new RalsavelBaseException("InvalidVariableTypeName", string.Format("Тип переменной имеет некорректное имя \"{0}\".", name));
            }
        }

        #endregion
    }
}
