/*
 * Declares one parameterless method for refreshing an object's localization.
 */
namespace SelreNor.Raise.Presentation.Localization
{
    public interface ILocalizable
    {
        void UpdateLocalization();
    }
}
