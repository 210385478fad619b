namespace Domain.Service.ResoureFiles
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class ResxCommon
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal ResxCommon()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Domain.Service.ResoureFiles.ResxCommon", typeof(ResxCommon).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string _print_anordnung
        {
            get { return ResourceManager.GetString("_print_anordnung", resourceCulture); }
        }

        internal static string _print_tempverlauf
        {
            get { return ResourceManager.GetString("_print_tempverlauf", resourceCulture); }
        }

        internal static string _print_Title
        {
            get { return ResourceManager.GetString("_print_Title", resourceCulture); }
        }

        internal static string _print_usicht
        {
            get { return ResourceManager.GetString("_print_usicht", resourceCulture); }
        }

        internal static string _print_zeit
        {
            get { return ResourceManager.GetString("_print_zeit", resourceCulture); }
        }

        internal static string Board
        {
            get { return ResourceManager.GetString("Board", resourceCulture); }
        }

        internal static string Envelope
        {
            get { return ResourceManager.GetString("Envelope", resourceCulture); }
        }

        internal static System.Drawing.Icon NorraFenIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("NorraFenIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap NorraFenLogo
        {
            get
            {
                object obj = ResourceManager.GetObject("NorraFenLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string MissingMasterDataElements
        {
            get { return ResourceManager.GetString("MissingMasterDataElements", resourceCulture); }
        }

        internal static string NotInMasterData
        {
            get { return ResourceManager.GetString("NotInMasterData", resourceCulture); }
        }

        internal static string PRINT_ROW_DESCRIPTION_1
        {
            get { return ResourceManager.GetString("PRINT_ROW_DESCRIPTION_1", resourceCulture); }
        }

        internal static string PRINT_ROW_DESCRIPTION_2
        {
            get { return ResourceManager.GetString("PRINT_ROW_DESCRIPTION_2", resourceCulture); }
        }

        internal static string PRINT_ROW_DESCRIPTION_3
        {
            get { return ResourceManager.GetString("PRINT_ROW_DESCRIPTION_3", resourceCulture); }
        }

        internal static string PRINT_ROW_DESCRIPTION_4
        {
            get { return ResourceManager.GetString("PRINT_ROW_DESCRIPTION_4", resourceCulture); }
        }

        internal static string PRINT_ROW_DESCRIPTION_5
        {
            get { return ResourceManager.GetString("PRINT_ROW_DESCRIPTION_5", resourceCulture); }
        }

        internal static string PRINT_ROW_DESCRIPTION_6
        {
            get { return ResourceManager.GetString("PRINT_ROW_DESCRIPTION_6", resourceCulture); }
        }

        internal static string PRINT_ROW_DESCRIPTION_7
        {
            get { return ResourceManager.GetString("PRINT_ROW_DESCRIPTION_7", resourceCulture); }
        }

        internal static string PRINT_ROW_DESCRIPTION_8
        {
            get { return ResourceManager.GetString("PRINT_ROW_DESCRIPTION_8", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_1
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_1", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_10
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_10", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_11
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_11", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_12
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_12", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_13
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_13", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_2
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_2", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_3
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_3", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_4
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_4", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_5
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_5", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_6
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_6", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_7
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_7", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_8
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_8", resourceCulture); }
        }

        internal static string PRINT_ROW_HEADER_9
        {
            get { return ResourceManager.GetString("PRINT_ROW_HEADER_9", resourceCulture); }
        }

        internal static string SolderingMachine
        {
            get { return ResourceManager.GetString("SolderingMachine", resourceCulture); }
        }

        internal static string SolderingPaste
        {
            get { return ResourceManager.GetString("SolderingPaste", resourceCulture); }
        }

        internal static System.Drawing.Icon EvdanexIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("EvdanexIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap EvdanexLogo
        {
            get
            {
                object obj = ResourceManager.GetObject("EvdanexLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
