/*
 * Holds the application's master data collections, display colors and fixed limits, and reports
 * which master data kinds are still empty. MasterDataComplete counts each collection into a
 * MasterDataSummary, whose GetMessage builds a localized list of what is missing. A static default
 * culture name comes from an explicit setter first, or else from the current user's registry, and
 * is cached once a valid name is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;

namespace ThermoLogger.Configuration
{
    /// <summary>
    /// Each instance starts with its own copy of the default sensor colors, so editing SensorColors
    /// does not change DefaultColorList.
    /// </summary>
    public class AppData
    {
        public SolderingMachines SolderingMachines = new SolderingMachines();
        public SolderingPastes SolderingPastes = new SolderingPastes();
        public Envelopes Envelopes = new Envelopes();
        public Boards Boards = new Boards();

        public List<Color> SensorColors = new List<Color>();
        /// <summary>
        /// The brush colors use a lower alpha than their pens, so filled areas are more translucent
        /// than their outlines.
        /// </summary>
        public Color EnvelopeBrushColor = Color.FromArgb(80, 192, 192, 255);
        public Color EnvelopePenColor = Color.FromArgb(160, 192, 192, 255);
        public Color SelectionBrushColor = Color.FromArgb(64, 255, 255, 192);
        public Color SelectionPenColor = Color.FromArgb(240, 255, 255, 192);
        public Color MeltingPointPenColor = Color.FromArgb(240, 0, 0);

        /// <summary>
        /// Sensor readings are accepted only within this closed range of 0 to 389.
        /// </summary>
        public const double MaxValidSensorTemperature = 389;
        public const double MinValidSensorTemperature = 0;

        internal AppData()
        {
            SensorColors.AddRange(DefaultColorList);
        }

        private static readonly List<string> _validCultureNames = new List<string> { "de", "en" };
        private static string _defaultCultureName;
        /// <summary>
        /// The getter runs GetDefaultCulture on each read; the setter stores any value, including
        /// null or a name outside the valid list, and that value then wins over the registry.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
        public static string DefaultCultureName
        {
            get
            {
                return GetDefaultCulture();
            }
            set
            {
                _defaultCultureName = value;
            }
        }

        /// <summary>
        /// Returns the cached name if one is set. Otherwise it reads the "ci" value from the
        /// current user's key and caches it only when it is "de" or "en". A missing key, a missing
        /// value or any other name returns null without caching, so the registry is read again on
        /// the next call.
        /// </summary>
        private static string GetDefaultCulture()
        {
            if (_defaultCultureName != null)
                return _defaultCultureName;

            // OpenSubKey returns null when the key does not exist, which falls through to return
            // null.
            var regKey = Registry.CurrentUser.OpenSubKey("Software\\ThermoLogger 5000");
            if (regKey != null)
            {
                var value = regKey.GetValue("ci");
                // The key is closed right after the read, before the value is checked, so no early
                // return leaves it open.
                regKey.Close();

                if (value == null)
                    return null;

                string cultureName = value.ToString();
                if (_validCultureNames.Contains(cultureName))
                {
                    _defaultCultureName = cultureName;
                    return _defaultCultureName;
                }
            }

            return null;
        }

        /// <summary>
        /// A public mutable array; changes made to it affect only AppData instances constructed
        /// afterwards.
        /// </summary>
        public static Color[] DefaultColorList = new Color[]
           {
               Color.FromArgb(255,  0, 0, 0),
               Color.FromArgb(255,  255, 0, 0),
               Color.FromArgb(255,  0, 255, 0),
               Color.FromArgb(255,  0, 0, 255),
               Color.FromArgb(255,  255, 0, 255),
               Color.FromArgb(255,  255, 255, 255),
               Color.FromArgb(255,  168, 97, 72),
               Color.FromArgb(255,  0, 0, 0),
               Color.FromArgb(255,  255, 255, 255),
               Color.FromArgb(255,  0, 0, 0),
           };

        /// <summary>
        /// Flags set by MasterDataComplete; IsComplete is true only when all four flags are set.
        /// </summary>
        public class MasterDataSummary
        {
            public bool HasEnvelope = false;
            public bool HasSolderingMachine = false;
            public bool HasSolderingPaste = false;
            public bool HasBoard = false;

            public bool IsComplete
            {
                get
                {
                    return HasBoard && HasEnvelope && HasSolderingMachine && HasSolderingPaste;
                }
            }

            /// <summary>
            /// Returns an empty string when nothing is missing. Otherwise it returns the localized
            /// heading followed by the missing names in a fixed order (machine, paste, board,
            /// envelope) joined by ", ". For example, with only the paste and the envelope missing,
            /// the result is "&lt;heading&gt;: &lt;paste&gt;, &lt;envelope&gt;".
            /// </summary>
            public string GetMessage()
            {
                if (IsComplete)
                    return "";

                var missingItems = new List<string>();
                if (!HasSolderingMachine)
                    missingItems.Add(global::Domain.Service.ResoureFiles.ResxCommon.SolderingMachine);
                if (!HasSolderingPaste)
                    missingItems.Add(global::Domain.Service.ResoureFiles.ResxCommon.SolderingPaste);
                if (!HasBoard)
                    missingItems.Add(global::Domain.Service.ResoureFiles.ResxCommon.Board);
                if (!HasEnvelope)
                    missingItems.Add(global::Domain.Service.ResoureFiles.ResxCommon.Envelope);

                string message = String.Format("{0}: ", global::Domain.Service.ResoureFiles.ResxCommon.MissingMasterDataElements);
                bool isFirst = true;
                foreach (var item in missingItems)
                {
                    if (!isFirst)
                        message += ", ";
                    else
                        isFirst = false;

                    message += item;
                }

                return message;                
            }
        }

        /// <summary>
        /// Each flag is true when its collection holds at least one entry.
        /// </summary>
        public MasterDataSummary MasterDataComplete()
        {
            return new MasterDataSummary()
            {
                HasBoard = this.Boards.Count > 0,
                HasEnvelope = this.Envelopes.Count > 0,
                HasSolderingMachine = this.SolderingMachines.Count > 0,
                HasSolderingPaste = this.SolderingPastes.Count > 0
            };
        }

        public const float ScaleIncrementFactor = 0.04F;
        public const float ScaleMinValue = 0.1F;
        public const float ScaleMaxValue = 45;
    }
}
