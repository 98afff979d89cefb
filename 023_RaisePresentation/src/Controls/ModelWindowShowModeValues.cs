/*
 * Holds two write-only static settings, Normal and Dialog, both of type ModelWindowShowMode. Each
 * setter accepts only values defined in that enum, checked by a code contract. No getter exists,
 * so this class never hands the stored values back.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows;

namespace Raise.Presentation.Controls
{
    public static class ModelWindowShowModeValues
    {
        private static ModelWindowShowMode normal;
        private static ModelWindowShowMode dialog;

        public static ModelWindowShowMode Normal
        {
            set
            {
                Contract.Requires(Enum.IsDefined(typeof(ModelWindowShowMode), value));
            }
        }

        public static ModelWindowShowMode Dialog
        {
            set
            {
                Contract.Requires(Enum.IsDefined(typeof(ModelWindowShowMode), value));
            }
        }
    }
}
