/*
 * Enumerates four show modes: normal, dialog and two emulated outcomes.
 */
namespace SelreNor.Raise.Presentation.Controls
{
    public enum ModelWindowShowMode
	{
        Normal,
        Dialog,
        EmulateOk,
        EmulateCancel,
	}
}
