/*
 * Holds two settable static copies of ModelWindowShowMode values, each starting as the enum member
 * of the same name. Setting one changes what every later reader gets.
 */
namespace SelreNor.Raise.Presentation.Controls
{
    public static class ModelWindowShowModeValues
    {
        private static ModelWindowShowMode normal = ModelWindowShowMode.Normal;

        public static ModelWindowShowMode Normal
        {
            get { return normal; }
            set { normal = value; }
        }

        private static ModelWindowShowMode dialog = ModelWindowShowMode.Dialog;

        public static ModelWindowShowMode Dialog
        {
            get { return dialog; }
            set { dialog = value; }
        }
    }
}
