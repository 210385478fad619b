using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Domain.Service.ResoureFiles
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class ResxProfile
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ResxProfile()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Domain.Service.ResoureFiles.ResxProfile", typeof(ResxProfile).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        internal static string DIALOG_CAPTION_DELETE_PROFILE
        {
            get { return ResourceManager.GetString("DIALOG_CAPTION_DELETE_PROFILE", resourceCulture); }
        }

        internal static string DIALOG_CAPTION_NOTICE
        {
            get { return ResourceManager.GetString("DIALOG_CAPTION_NOTICE", resourceCulture); }
        }

        internal static string DIALOG_CAPTION_SAVE_CHANGES
        {
            get { return ResourceManager.GetString("DIALOG_CAPTION_SAVE_CHANGES", resourceCulture); }
        }

        internal static string DIALOG_CONFIRM_DELETE_PROFILE
        {
            get { return ResourceManager.GetString("DIALOG_CONFIRM_DELETE_PROFILE", resourceCulture); }
        }

        internal static string DIALOG_CONFIRM_SAVE_CHANGES
        {
            get { return ResourceManager.GetString("DIALOG_CONFIRM_SAVE_CHANGES", resourceCulture); }
        }
    }
}
