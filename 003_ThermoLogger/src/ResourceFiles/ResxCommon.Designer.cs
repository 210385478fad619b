namespace ThermoLogger.ResourceFiles
{
    /// <summary>
    /// Strongly typed access to the common localized texts of the dialogs and the logger reading.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ResxCommon
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResxCommon()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ThermoLogger.ResourceFiles.ResxCommon", typeof(ResxCommon).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ERROR_DATA_READING
        {
            get { return ResourceManager.GetString("ERROR_DATA_READING", resourceCulture); }
        }

        internal static string LOGGER_CLEAR_BUFFER
        {
            get { return ResourceManager.GetString("LOGGER_CLEAR_BUFFER", resourceCulture); }
        }

        internal static string LOGGER_SENDING_STATUS_REQUEST
        {
            get { return ResourceManager.GetString("LOGGER_SENDING_STATUS_REQUEST", resourceCulture); }
        }

        internal static string LOGGER_READING_STATUS
        {
            get { return ResourceManager.GetString("LOGGER_READING_STATUS", resourceCulture); }
        }

        internal static string SETUP_DLG_NEW_CAPTION
        {
            get { return ResourceManager.GetString("SETUP_DLG_NEW_CAPTION", resourceCulture); }
        }

        internal static string SETUP_DLG_PROPERTIES_CAPTION
        {
            get { return ResourceManager.GetString("SETUP_DLG_PROPERTIES_CAPTION", resourceCulture); }
        }

        internal static string SETUP_DLG_DESCRIPTION_NEW
        {
            get { return ResourceManager.GetString("SETUP_DLG_DESCRIPTION_NEW", resourceCulture); }
        }

        internal static string SETUP_DGL_DESCRIPTION_EDIT
        {
            get { return ResourceManager.GetString("SETUP_DGL_DESCRIPTION_EDIT", resourceCulture); }
        }
    }
}
