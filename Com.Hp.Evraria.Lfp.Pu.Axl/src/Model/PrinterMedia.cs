/*
 * Models one printer media path and builds it from a host-side MediaPathStatus record.
 * FromMediaPathStatus is the entry point. It passes status and type through the two translate
 * helpers, copies the media id and name strings, and divides the width by 1000 unless it is -1. A
 * static table maps host media id strings to label key strings. ValidPaperType checks an id
 * against the table's keys, and the table itself is exposed for lookups. Equality compares all
 * five public properties by value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.HostIO;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Class that represents the media in the printer.
    /// </summary>
    public class PrinterMedia : IEquatable<PrinterMedia>
    {
        /// <summary>
        /// Media Paper Correlation table between HostId and Label string.
        /// </summary>
        static Dictionary<String, String> mediaCorrelationTable = new Dictionary<String, String>()
        {
            { "1000", "litMediaID1000" },
            { "1002", "litMediaID1002" },
            { "1003", "litMediaID1003" },
            { "1004", "litMediaID1004" },
            { "1005", "litMediaID1005" },
            { "1006", "litMediaID1006" },
            { "1007", "litMediaID1007" },
            { "1008", "litMediaID1008" },
            { "1009", "litMediaID1009" },
            { "1010", "litMediaID1010" },
            { "1011", "litMediaID1011" },
            { "1012", "lit2MediaID1012" },
            { "1015", "litMediaID1015" },
            { "1023", "litMediaID1023" },
            { "1030", "litMediaID1030" },
            { "1031", "litMediaID1031" },
            { "1051", "litMediaID1051" },
            { "1061", "litMediaID1061" },
            { "1062", "litMediaID1062" },
            { "1063", "litMediaID1063" },
            { "1064", "litMediaID1064" },
            { "1100", "litMediaID1100" },
            { "1101", "litMediaID1101" },
            { "1102", "litMediaID1102" },
            { "1103", "litMediaID1103" },
            { "1104", "litMediaID1104" },
            { "1108", "litMediaID1108" },
            { "1110", "litMediaID1110" },
            { "1111", "litMediaID1111" },
            { "1112", "litMediaID1112" },
            { "1115", "litMediaID1115" },
            { "1116", "litMediaID1116" },
            { "1120", "litMediaID1120" },
            { "1121", "litMediaID1121" },
            { "1151", "litMediaID1151" },
            { "1161", "litMediaID1161" },
            { "1162", "litMediaID1162" },
            { "1163", "litMediaID1163" },
            { "1164", "litMediaID1164" },
            { "1181", "litMediaID1181" },
            { "1200", "litMediaID1200" },
            { "1220", "litMediaID1220" },
            { "1221", "litMediaID1221" },
            { "1222", "litMediaID1222" },
            { "1223", "litMediaID1223" },
            { "1224", "litMediaID1224" },
            { "1512", "litMediaID1012" },
            { "1513", "litMediaID1108" },
            { "1521", "litMediaID1221" },
            { "1530", "litMediaID1100" },
            { "1531", "litMediaID1101" },
            { "1532", "litMediaID1102" },
            { "1550", "litMediaID1110" },
            { "1551", "litMediaID1112" },
            { "1552", "litMediaID1111" },
            { "1600", "litMediaID3030" },
            { "1601", "litMediaID3040" },
            { "1602", "litMediaID3001" },
            { "1603", "litMediaID3041" },
            { "1610", "litMediaID3020" },
            { "1620", "litMediaID3100" },
            { "1621", "litMediaID3102" },
            { "1622", "litMediaID3101" },
            { "1623", "litMediaID3111" },
            { "1630", "litMediaID3110" },
            { "1640", "litMediaID5120" },
            { "1641", "litMediaID5131" },
            { "1642", "litMediaID5152" },
            { "1650", "litMediaID5140" },
            { "1700", "litMediaID2000" },
            { "1701", "litMediaID2002" },
            { "1702", "litMediaID2013" },
            { "1703", "litMediaID2003" },
            { "1704", "litMediaID2014" },
            { "1710", "litMediaID2010" },
            { "1711", "litMediaID2005" },
            { "1712", "litMediaID2016" },
            { "1720", "litMediaID2035" },
            { "1725", "litMediaID1009" },
            { "2000", "litMediaID2000" },
            { "2001", "litMediaID2001" },
            { "2002", "litMediaID2002" },
            { "2003", "litMediaID2003" },
            { "2004", "litMediaID2004" },
            { "2005", "litMediaID2005" },
            { "2010", "litMediaID2010" },
            { "2011", "litMediaID2011" },
            { "2012", "litMediaID2012" },
            { "2013", "litMediaID2013" },
            { "2014", "litMediaID2014" },
            { "2015", "litMediaID2015" },
            { "2016", "litMediaID2016" },
            { "2020", "litMediaID2020" },
            { "2023", "litMediaID2023" },
            { "2035", "litMediaID2035" },
            { "2070", "litMediaID2070" },
            { "2080", "litMediaID2080" },
            { "2090", "litMediaID2090" },
            { "2100", "litMediaID2100" },
            { "2110", "litMediaID2110" },
            { "2120", "litMediaID2120" },
            { "2320", "litMediaID2320" },
            { "3000", "litMediaID3000" },
            { "3001", "litMediaID3001" },
            { "3010", "litMediaID3010" },
            { "3011", "litMediaID3011" },
            { "3020", "lit2MediaID3020" },
            { "3021", "litMediaID3021" },
            { "3030", "litMediaID3030" },
            { "3040", "litMediaID3040" },
            { "3041", "litMediaID3041" },
            { "3051", "litMediaID3051" },
            { "3100", "litMediaID3100" },
            { "3101", "litMediaID3101" },
            { "3102", "litMediaID3102" },
            { "3110", "litMediaID3110" },
            { "3111", "litMediaID3111" },
            { "3114", "litMediaID3114" },
            { "3200", "litMediaID3200" },
            { "3201", "litMediaID3201" },
            { "3202", "lit2MediaID3202" },
            { "3203", "litMediaID3203" },
            { "4000", "litMediaID4000" },
            { "4001", "litMediaID4001" },
            { "4002", "litMediaID4002" },
            { "4003", "litMediaID4003" },
            { "4004", "litMediaID4004" },
            { "4007", "litMediaID4007" },
            { "4031", "litMediaID4031" },
            { "4060", "litMediaID4060" },
            { "4090", "litMediaID4090" },
            { "4100", "litMediaID4100" },
            { "4110", "litMediaID4110" },
            { "4130", "litMediaID4130" },
            { "4150", "litMediaID4150" },
            { "5000", "litMediaID5000" },
            { "5002", "litMediaID5002" },
            { "5004", "litMediaID5004" },
            { "5005", "litMediaID5005" },
            { "5010", "litMediaID5010" },
            { "5020", "litMediaID5020" },
            { "5021", "litMediaID5021" },
            { "5030", "litMediaID5030" },
            { "5031", "litMediaID5031" },
            { "5032", "litMediaID5032" },
            { "5033", "litMediaID5033" },
            { "5035", "litMediaID5035" },
            { "5036", "litMediaID5036" },
            { "5037", "litMediaID5037" },
            { "5038", "litMediaID5038" },
            { "5052", "litMediaID5052" },
            { "5053", "litMediaID5053" },
            { "5110", "litMediaID5110" },
            { "5113", "litMediaID5113" },
            { "5114", "litMediaID5114" },
            { "5120", "litMediaID5120" },
            { "5130", "litMediaID5130" },
            { "5131", "litMediaID5131" },
            { "5132", "litMediaID5132" },
            { "5140", "litMediaID5140" },
            { "5150", "litMediaID5150" },
            { "5152", "litMediaID5152" },
            { "5155", "litMediaID5140b" },
            { "5160", "litMediaID5160" },
            { "5161", "litMediaID5161" },
            { "6000", "litMediaID6000" },
            { "6001", "litMediaID6001" },
            { "6002", "litMediaID6002" },
            { "6003", "litMediaID6003" },
            { "6004", "litMediaID6004" },
            { "6010", "litMediaID6010" },
            { "6011", "litMediaID6011" },
            { "6020", "litMediaID6020" },
            { "6021", "litMediaID6021" },
            { "6030", "litMediaID6030" },
            { "6031", "litMediaID6031" },
            { "100200", "litMediaID100200" },
            { "100300", "litMediaID100300" },
            { "100400", "litMediaID100400" },
            { "100700", "litMediaID100700" },
            { "100800", "litMediaID100800" },
            { "101100", "litMediaID101100" },
            { "101200", "litMediaID101200" },
            { "101500", "litMediaID101500" },
            { "110000", "litMediaID110000" },
            { "111500", "litMediaID1115" },
            { "111600", "litMediaID1116" },
            { "120000", "litMediaID120000" },
            { "122200", "litMediaID122200" },
            { "500400", "litMediaID500400" },
            { "500500", "litMediaID500500" },
            { "503000", "litMediaID503000" },
            { "503300", "litMediaID503300" },
            { "503500", "litMediaID503500" },
            { "516100", "litMediaID5161" },
            { "600000", "litMediaID600000" },
            { "600100", "litMediaID600100" },
            { "601000", "litMediaID601000" },
            { "601100", "litMediaID601100" },
            { "602000", "litMediaID602000" },
            { "603000", "litMediaID603000" },
            { "603100", "litMediaID603100" },
        };

        /// <summary>
        /// Gets the correlation table between HostId and Label strings.
        /// </summary>
        public static Dictionary<String, String> MediaCorrelationTable
        {
            // Returns the single static dictionary instance, not a copy, so adding or removing
            // entries through it changes what ValidPaperType accepts for every caller. Some ids
            // share a label key with another id: "1513" and "1108" both map to "litMediaID1108". A
            // reverse lookup by label can therefore match more than one id.
            get
            {
                return PrinterMedia.mediaCorrelationTable;
            }
        }

        /// <summary>
        /// Gets or sets the status of the media.
        /// </summary>
        public PrinterMediaStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the type of the media.
        /// </summary>
        public PrinterMediaType MediaType { get; set; }

        /// <summary>
        /// Gets or sets the type of the paper. This is a string that comes from the FF API.
        /// </summary>
        public String PaperType { get; set; }

        /// <summary>
        /// Gets or sets the name of the paper. This is a string that comes from the Printer API.
        /// </summary>
        public String MediaName { get; set; }

        /// <summary>
        /// Gets or sets the width of the media in millimeters.
        /// </summary>
        public Int32 Width { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterMedia"/> class.
        /// </summary>
        public PrinterMedia()
        {
            // These defaults mark an empty instance: None status, Unknown type, and empty strings
            // rather than null.
            this.Status = PrinterMediaStatus.None;
            this.MediaType = PrinterMediaType.Unknown;
            this.MediaName = String.Empty;
            this.PaperType = String.Empty;
            // -1 is the no-width value; FromMediaPathStatus skips scaling when it sees -1, so that
            // value survives unchanged.
            this.Width = -1;
        }

        /// <summary>
        /// Builds a printer media based on a printer path status.
        /// </summary>
        /// <param name="mediaPathStatus">Printer path status.</param>
        /// <returns>A printer media with all the required information.</returns>
        [CLSCompliant(false)]
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "It's more clear with the parenthesis.")]
        public static PrinterMedia FromMediaPathStatus(MediaPathStatus mediaPathStatus)
        {
            // Stays null when the input is null, so callers of this method must check the result
            // before use.
            PrinterMedia printerMedia = null;

            // Casting to object makes this a plain reference null check that ignores any ==
            // operator the MediaPathStatus type may define.
            if ((object)mediaPathStatus != null)
            {
                printerMedia = new PrinterMedia();
                if (printerMedia != null)
                {
                    // The id and name strings below are copied as given. They can be null here
                    // even though the constructor set them to empty.
                    printerMedia.Status = TranslateStatus(mediaPathStatus.Status);
                    printerMedia.MediaType = TranslateType(mediaPathStatus.Type);
                    printerMedia.PaperType = mediaPathStatus.MediaId;
                    printerMedia.MediaName = mediaPathStatus.MediaName;
                    // The raw source width is stored first so the -1 check below tests the
                    // unconverted value.
                    printerMedia.Width = mediaPathStatus.MediaWidth;
                    if (printerMedia.Width != -1)
                    {
                        // Multiplying by 1.0 forces floating-point division instead of integer
                        // truncation, so 914600 gives 914.6 and rounds to 915 rather than 914.
                        // Math.Round with 0 digits rounds halves to even: 2500 gives 2 and 3500
                        // gives 4. Negative widths other than -1 are scaled too, so -2000 becomes
                        // -2.
                        printerMedia.Width = Convert.ToInt32(Math.Round((printerMedia.Width * 1.0 / 1000), 0));
                    }
                }
            }

            return printerMedia;
        }

        /// <summary>
        /// Translates the MediaPathType into a PrinterMediaType.
        /// </summary>
        /// <param name="type">MediaPathType to translate.</param>
        /// <returns>The correspondant PrinterMediaType.</returns>
        [CLSCompliant(false)]
        protected static PrinterMediaType TranslateType(MediaPathType type)
        {
            // Starting at Unknown means any MediaPathType value no case matches, including an
            // undefined numeric value, comes back as Unknown.
            PrinterMediaType ret = PrinterMediaType.Unknown;
            switch (type)
            {
                // The explicit Unknown case gives the same result as the initial value; the other
                // three cases map one to one by name.
                case MediaPathType.Unknown:
                    ret = PrinterMediaType.Unknown;
                    break;

                case MediaPathType.Multisheet:
                    ret = PrinterMediaType.Multisheet;
                    break;

                case MediaPathType.Roll:
                    ret = PrinterMediaType.Roll;
                    break;

                case MediaPathType.Sheet:
                    ret = PrinterMediaType.Sheet;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Translates the MediaPathState into a PrinterMediaStatus.
        /// </summary>
        /// <param name="status">MediaPathState to translate.</param>
        /// <returns>The correspondant PrinterMediaStatus.</returns>
        [CLSCompliant(false)]
        protected static PrinterMediaStatus TranslateStatus(MediaPathState status)
        {
            // Plain numeric cast, so the result depends on MediaPathState and PrinterMediaStatus
            // sharing underlying values. A number with no named PrinterMediaStatus member is kept
            // as that number rather than rejected.
            return (PrinterMediaStatus)status;
        }

        /// <summary>
        /// Determines whether the specified paper type is valid.
        /// </summary>
        /// <param name="paperType">Type of the paper to check.</param>
        /// <returns><c>true</c> if valid, <c>false</c> otherwise.</returns>
        public static Boolean ValidPaperType(String paperType)
        {
            Boolean ret = false;

            // Exact, case-sensitive match with the default string comparer. "1000" is valid, but
            // "01000" or " 1000" is not. A null argument makes ContainsKey throw
            // ArgumentNullException instead of returning false.
            if (mediaCorrelationTable.ContainsKey(paperType))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Check if both objects are the same.
        /// </summary>
        /// <param name="other">The reference to compare</param>
        /// <returns>True if both are the same</returns>
        public bool Equals(PrinterMedia other)
        {
            // PrinterMedia defines no == operator, so this is a reference null check; a null other
            // is never equal.
            if (other == null)
            {
                return false;
            }
            else
            {
                // Strings are compared by value with ==, so two nulls are equal but null and empty
                // are not. Width is compared after the divide-by-1000 rounding, so raw widths
                // 914400 and 914499 both become 914 and compare equal.
                return this.Status == other.Status && this.MediaName == other.MediaName && this.MediaType == other.MediaType && this.PaperType == other.PaperType && this.Width == other.Width;
            }
        }
    }
}
