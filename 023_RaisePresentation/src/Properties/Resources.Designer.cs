namespace Raise.Presentation.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Raise.Presentation.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса привязки строк.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Button_Abort
        {
            get
            {
                return ResourceManager.GetString("Button_Abort", resourceCulture);
            }
        }

        internal static string Button_Cancel
        {
            get
            {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }

        internal static string Button_Defaults
        {
            get
            {
                return ResourceManager.GetString("Button_Defaults", resourceCulture);
            }
        }

        internal static string Button_Ignore
        {
            get
            {
                return ResourceManager.GetString("Button_Ignore", resourceCulture);
            }
        }

        internal static string Button_No
        {
            get
            {
                return ResourceManager.GetString("Button_No", resourceCulture);
            }
        }

        internal static string Button_OK
        {
            get
            {
                return ResourceManager.GetString("Button_OK", resourceCulture);
            }
        }

        internal static string Button_Retry
        {
            get
            {
                return ResourceManager.GetString("Button_Retry", resourceCulture);
            }
        }

        internal static string Button_Yes
        {
            get
            {
                return ResourceManager.GetString("Button_Yes", resourceCulture);
            }
        }

        internal static string Exception_ModalDialog_InvalidCallbacks
        {
            get
            {
                return ResourceManager.GetString("Exception_ModalDialog_InvalidCallbacks", resourceCulture);
            }
        }

        internal static string Exception_ModalDialog_InvalidNames
        {
            get
            {
                return ResourceManager.GetString("Exception_ModalDialog_InvalidNames", resourceCulture);
            }
        }

        internal static string Exception_NonNegativeArgument
        {
            get
            {
                return ResourceManager.GetString("Exception_NonNegativeArgument", resourceCulture);
            }
        }

        internal static string Issue_Template_Alpha
        {
            get
            {
                return ResourceManager.GetString("Issue_Template_Alpha", resourceCulture);
            }
        }

        internal static string Issue_Template_Beta
        {
            get
            {
                return ResourceManager.GetString("Issue_Template_Beta", resourceCulture);
            }
        }

        internal static string Issue_Template_Release
        {
            get
            {
                return ResourceManager.GetString("Issue_Template_Release", resourceCulture);
            }
        }
    }
}
