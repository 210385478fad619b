namespace ThermoLogger.ResourceFiles
{
    /// <summary>
    /// Strongly typed access to the localized texts of the main form.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ResxFrmMain
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResxFrmMain()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ThermoLogger.ResourceFiles.ResxFrmMain", typeof(ResxFrmMain).Assembly);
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

        internal static string errorLang
        {
            get { return ResourceManager.GetString("errorLang", resourceCulture); }
        }

        internal static string ExportSucceded
        {
            get { return ResourceManager.GetString("ExportSucceded", resourceCulture); }
        }

        internal static string frmSetupPro_ReadData_Error
        {
            get { return ResourceManager.GetString("frmSetupPro_ReadData_Error", resourceCulture); }
        }

        internal static string frmSetupPro_ReadData_NoData
        {
            get { return ResourceManager.GetString("frmSetupPro_ReadData_NoData", resourceCulture); }
        }

        internal static string frmSetupPro_ReadData_Succed
        {
            get { return ResourceManager.GetString("frmSetupPro_ReadData_Succed", resourceCulture); }
        }

        internal static string frmSetupProj_Back
        {
            get { return ResourceManager.GetString("frmSetupProj_Back", resourceCulture); }
        }

        internal static string frmSetupProj_Connected
        {
            get { return ResourceManager.GetString("frmSetupProj_Connected", resourceCulture); }
        }

        internal static string frmSetupProj_Disconnected
        {
            get { return ResourceManager.GetString("frmSetupProj_Disconnected", resourceCulture); }
        }

        internal static string frmSetupProj_Next
        {
            get { return ResourceManager.GetString("frmSetupProj_Next", resourceCulture); }
        }

        internal static string gpbData
        {
            get { return ResourceManager.GetString("gpbData", resourceCulture); }
        }

        internal static string gpbInfo
        {
            get { return ResourceManager.GetString("gpbInfo", resourceCulture); }
        }

        internal static string gpbMore
        {
            get { return ResourceManager.GetString("gpbMore", resourceCulture); }
        }

        internal static string HelpNotFound
        {
            get { return ResourceManager.GetString("HelpNotFound", resourceCulture); }
        }

        internal static string langEnglish
        {
            get { return ResourceManager.GetString("langEnglish", resourceCulture); }
        }

        internal static string langGerman
        {
            get { return ResourceManager.GetString("langGerman", resourceCulture); }
        }

        internal static string lblDateOfRecord
        {
            get { return ResourceManager.GetString("lblDateOfRecord", resourceCulture); }
        }

        internal static string lblEmptyRecord
        {
            get { return ResourceManager.GetString("lblEmptyRecord", resourceCulture); }
        }

        internal static string lblFilename
        {
            get { return ResourceManager.GetString("lblFilename", resourceCulture); }
        }

        internal static string lblMaxInTemp
        {
            get { return ResourceManager.GetString("lblMaxInTemp", resourceCulture); }
        }

        internal static string lblSampleRate
        {
            get { return ResourceManager.GetString("lblSampleRate", resourceCulture); }
        }

        internal static string menuColour
        {
            get { return ResourceManager.GetString("menuColour", resourceCulture); }
        }

        internal static string menuComp
        {
            get { return ResourceManager.GetString("menuComp", resourceCulture); }
        }

        internal static string menuGeneral
        {
            get { return ResourceManager.GetString("menuGeneral", resourceCulture); }
        }

        internal static string menuItemEinstellungen
        {
            get { return ResourceManager.GetString("menuItemEinstellungen", resourceCulture); }
        }

        internal static string menuItemHuellkurve
        {
            get { return ResourceManager.GetString("menuItemHuellkurve", resourceCulture); }
        }

        internal static string menuItemLoetanlagen
        {
            get { return ResourceManager.GetString("menuItemLoetanlagen", resourceCulture); }
        }

        internal static string menuItemLoetpaste
        {
            get { return ResourceManager.GetString("menuItemLoetpaste", resourceCulture); }
        }

        internal static string menuItemPlatinen
        {
            get { return ResourceManager.GetString("menuItemPlatinen", resourceCulture); }
        }

        internal static string menuMainStammdaten
        {
            get { return ResourceManager.GetString("menuMainStammdaten", resourceCulture); }
        }

        internal static string msgLangChange
        {
            get { return ResourceManager.GetString("msgLangChange", resourceCulture); }
        }

        internal static string overwriteActivePointSet
        {
            get { return ResourceManager.GetString("overwriteActivePointSet", resourceCulture); }
        }

        internal static string ReferenceZoomForbidden
        {
            get { return ResourceManager.GetString("ReferenceZoomForbidden", resourceCulture); }
        }

        internal static string tabGrid
        {
            get { return ResourceManager.GetString("tabGrid", resourceCulture); }
        }

        internal static string tabGridRef
        {
            get { return ResourceManager.GetString("tabGridRef", resourceCulture); }
        }

        internal static string tabReference
        {
            get { return ResourceManager.GetString("tabReference", resourceCulture); }
        }
    }
}
