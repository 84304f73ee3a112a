/*
 * Wraps one PrinterMedia record as a paper-source view model, turning its type, status flags,
 * paper type and width into display text, image paths and colour codes. Most getters read the
 * status flags and resolve text through an ILiteralStringLocator fetched from ServiceLocator on
 * every read, so nothing is cached except the two settable strings MediaType and MediaTypeStatus.
 * The public static Localize helpers choose the actual text and can be called without an instance.
 * The width, path type and status helpers return an empty string when the locator is null, while
 * LocalizeMediaName falls back to "-". Only StatusValue, MediaTypeValue and Width tolerate a null
 * media; the other media-reading getters require one.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Vm
{
    public class PrinterMediaVM : IPaperSourceVM
    {
        /// <summary>
        /// The wrapped record, stored as given by the constructor. MediaName, MediaId,
        /// SourcePathImage, StatusPathImage and PaperStatus read it without a null check.
        /// </summary>
        private PrinterMedia media = null;
        /// <summary>
        /// Holds a plain stored string, not derived from media; it starts as "-" and is changed
        /// only through the virtual MediaType setter. Source returns it.
        /// </summary>
        private string mediaType = null;
        /// <summary>
        /// Holds a plain stored string that starts as "-" and is changed only through the virtual
        /// MediaTypeStatus setter; nothing in this class derives it from media.
        /// </summary>
        private string mediaTypeStatus = null;

        public PrinterMediaVM(PrinterMedia media)
        {
            this.media = media;
            this.mediaTypeStatus = "-";
            this.mediaType = "-";
        }

        #region VM implementation

        public string Width
        {
            get
            {
                // -1 is the sentinel that LocalizeWidth turns into "-", so an absent or unloaded
                // media shows a dash rather than a number.
                int width = -1;

                // The real width is used when either the Loaded or the Ready bit is set. For
                // example, a status of Loaded alone still shows the width.
                if (null != media && (this.StatusValue & (PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready)) != 0)
                {
                    width = media.Width;
                }

                return LocalizeWidth(width, ServiceLocator.GetService<ILiteralStringLocator>());
            }
        }

        public virtual string MediaType
        {
            get { return mediaType; }
            set { mediaType = value; }
        }

        public virtual string MediaTypeStatus
        {
            get { return mediaTypeStatus; }
            set { mediaTypeStatus = value; }
        }

        public PrinterMediaType MediaTypeValue
        {
            get
            {
                // Falls back to Unknown when no media is wrapped, which SourcePathImage-style
                // switches would treat as an unmapped type.
                PrinterMediaType type = PrinterMediaType.Unknown;

                if (null != media)
                {
                    type = this.media.MediaType;
                }

                return type;
            }
        }

        public string MediaName
        {
            get
            {
                string name = string.Empty;

                // Shows "-" when the paper type is empty, when no status flag is set, or when the
                // status is exactly OutOfPaper. A status that combines OutOfPaper with another
                // flag does not match this equality test and falls through.
                if (string.IsNullOrEmpty(this.media.PaperType) ||
                    this.StatusValue == 0 ||
                    this.StatusValue == PrinterMediaStatus.OutOfPaper)
                {
                    name = "-";
                }
                else if (PrinterMedia.ValidPaperType(this.media.PaperType) || string.IsNullOrEmpty(this.media.MediaName))
                {
                    // Recognized paper types, and any media without a printer-supplied name, get
                    // their text from the correlation table via LocalizeMediaName. Otherwise, the
                    // raw MediaName reported for the media is shown unlocalized.
                    name = LocalizeMediaName(this.media.PaperType, ServiceLocator.GetService<ILiteralStringLocator>());
                }
                else
                {
                    name = this.media.MediaName;
                }

                return name;
            }
        }

        public virtual string Status
        {
            get
            {
                // Delegates to LocalizeMediaPathStatus, so the priority of Ready over Loaded over
                // OutOfPaper decides the text.
                return LocalizeMediaPathStatus(this.StatusValue, ServiceLocator.GetService<ILiteralStringLocator>());
            }
        }

        public PrinterMediaStatus StatusValue
        {
            get
            {
                // Falls back to None when no media is wrapped, which keeps Width and Status usable
                // without one.
                PrinterMediaStatus status = PrinterMediaStatus.None;

                if (null != media)
                {
                    status = this.media.Status;
                }

                return status;
            }
        }

        public string Source
        {
            get
            {
                // Satisfies the paper-source interface by returning the stored MediaType string,
                // not the media's enum type.
                return MediaType;
            }
        }

        public string PaperType
        {
            get
            {
                // Satisfies the paper-source interface by returning the display name computed by
                // MediaName, including its "-" cases.
                return MediaName;
            }
        }

        public string MediaId
        {
            get
            {
                // Returns the raw paper type, which is the key LocalizeMediaName uses in
                // MediaCorrelationTable.
                return this.media.PaperType;
            }
        }

        public string SourcePathImage
        {
            get
            {
                string image = string.Empty;

                // Only Sheet, Multisheet and Roll have icons. SheetFeeder, Unknown or any other
                // type leaves the path empty.
                switch (this.media.MediaType)
                {
                    case PrinterMediaType.Sheet:
                       image = "/Resources/pics/Supplies Tab/singlesheet_inlineicon.png";
                       break;

                    case PrinterMediaType.Multisheet:
                        image = "/Resources/pics/Supplies Tab/multitray_inlineicon.png";
                        break;

                    case PrinterMediaType.Roll:
                        image = "/Resources/pics/Supplies Tab/roll_inlineicon.png";
                        break;
                }

                return image;
            }
        }

        public string StatusPathImage
        {
            get
            {
                string image = string.Empty;
                // The colour depends on the two flags. Loaded plus Ready gives the first colour,
                // and Loaded without Ready gives the second. Anything else, including Ready
                // without Loaded, gives the third.
                if ((this.media.Status & (PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready)) == (PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready))
                {
                    image = "#45CF31";
                }
                else if ((this.media.Status & PrinterMediaStatus.Loaded) != 0)
                {
                    image = "#FFF600";
                }
                else
                {
                    image = "#D5410B";
                }

                return image;
            }
        }

        public string PaperStatus
        {
            get
            {
                string status = string.Empty;
                // Uses the same three-way flag test as StatusPathImage, mapped to Severity names.
                // If that test changes, this one must change too so the colour and severity stay
                // in step.
                if ((this.media.Status & (PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready)) == (PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready))
                {
                    status = Severity.Ok.ToString();
                }
                else if ((this.media.Status & PrinterMediaStatus.Loaded) != 0)
                {
                    status = Severity.Warning.ToString();
                }
                else
                {
                    status = Severity.Error.ToString();
                }

                return status;
            }
        }

        #endregion

        #region localization

        public static string LocalizeMediaName(string mediaId, ILiteralStringLocator locator)
        {
            string name = string.Empty;

            // The table is indexed only after ValidPaperType accepts the id. If the locator is
            // null or returns empty text, the dash fallback below applies, so the result is never
            // empty.
            if (null != locator && PrinterMedia.ValidPaperType(mediaId))
            {
                name = locator.GetStringNames(PrinterMedia.MediaCorrelationTable[mediaId]);
            }

            if (string.IsNullOrEmpty(name))
            {
                name = "-";

            }
            return name;
        }

        public static string LocalizeWidth(int width, ILiteralStringLocator locator)
        {
            string localizedWidth = string.Empty;

            // A width of -1 becomes "-". Any other value becomes the number, a space and the
            // localized millimetre literal; for example, 610 becomes "610 " followed by that
            // literal. With a null locator, both paths return an empty string.
            if (width == -1)
            {
                if (null != locator)
                {
                    localizedWidth = "-";
                }
            }
            else
            {
                if (null != locator)
                {
                    localizedWidth = width + " " + locator.GetStringNames("litMillimeters");
                }
            }

            return localizedWidth;

        }

        /// <summary>
        /// Handles a single media path without numbering. SheetFeeder has its own literal here, and
        /// any unmapped type gives "-".
        /// </summary>
        public static string LocalizeMediaPathType(PrinterMediaType type, ILiteralStringLocator locator)
        {
            string ret = string.Empty;

            if (null != locator)
            {
                switch (type)
                {
                    case PrinterMediaType.Roll: ret = locator.GetStringNames("litRoll"); break;
                    case PrinterMediaType.Sheet: ret = locator.GetStringNames("litSingleSheetLowerCase"); break;
                    case PrinterMediaType.Multisheet: ret = locator.GetStringNames("litMultiSheetTrayLowerCase"); break;
                    case PrinterMediaType.SheetFeeder: ret = locator.GetStringNames("litSheetFeederLowerCase"); break;
                    default: ret = "-"; break;
                }
            }
            return ret;
        }

        public static string LocalizeMediaPathType(PrinterMediaType type, ILiteralStringLocator locator, int number, int totalNumber)
        {
            string ret = string.Empty;

            if (null != locator)
            {
                switch (type)
                {
                    case PrinterMediaType.Roll:
                        // With only one media path of this kind, the generic roll label is used
                        // regardless of number. Otherwise numbers 1 to 6 pick numbered literals;
                        // for example, number 2 of 3 gives litRoll2. Any number outside 1 to 6,
                        // such as 0 or 7, gives "-".
                        if (totalNumber == 1)
                            ret = locator.GetStringNames("litRoll");
                        else
                        {
                            if (number == 1)
                                ret = locator.GetStringNames("litRoll1");
                            else if (number == 2)
                                ret = locator.GetStringNames("litRoll2");
                            else if (number == 3)
                                ret = locator.GetStringNames("litRoll3");
                            else if (number == 4)
                                ret = locator.GetStringNames("litRoll4");
                            else if (number == 5)
                                ret = locator.GetStringNames("litRoll5");
                            else if (number == 6)
                                ret = locator.GetStringNames("litRoll6");
                            else
                                ret = "-";
                        }
                        break;

                    case PrinterMediaType.Sheet: ret = locator.GetStringNames("litSingleSheetLowerCase"); break;
                    case PrinterMediaType.Multisheet: ret = locator.GetStringNames("litMultiSheetTrayLowerCase"); break;
                    case PrinterMediaType.SheetFeeder: ret = locator.GetStringNames("litSheetFeederLowerCase"); break;
                    default: ret = "-"; break;
                }
            }
            return ret;
        }

        public static string LocalizeMediaPathStatus(PrinterMediaStatus status, ILiteralStringLocator locator)
        {
            string ret = string.Empty;

            if (null != locator)
            {
                // The checks run in priority order. For example, a status with both Ready and
                // OutOfPaper set reports the ready text, and a status with none of the three flags
                // reports not-ready.
                if ((status & PrinterMediaStatus.Ready) != 0)
                {
                    ret = locator.GetStringNames("litReady");
                }
                else if ((status & PrinterMediaStatus.Loaded) != 0)
                {
                    ret = locator.GetStringNames("litStandby");
                }
                else if ((status & PrinterMediaStatus.OutOfPaper) != 0)
                {
                    ret = locator.GetStringNames("litNotLoaded");
                }
                else
                {
                    ret = locator.GetStringNames("litNotReady");
                }
            }
            return ret;
        }

        public static string LocalizeMediaPathTypeStatus(PrinterMediaType type, PrinterMediaStatus status, ILiteralStringLocator locator)
        {
            string ret = string.Empty;

            if (null != locator)
            {
                // Tests only the Loaded bit and, when it is set, returns the "Ready" literals for
                // Roll, Sheet and Multisheet. Other types, and any status without Loaded, give
                // "-".
                if ((status & PrinterMediaStatus.Loaded) != 0)
                {
                    switch (type)
                    {
                        case PrinterMediaType.Roll: ret = locator.GetStringNames("litRollReady"); break;
                        case PrinterMediaType.Sheet: ret = locator.GetStringNames("litSingleSheetReady"); break;
                        case PrinterMediaType.Multisheet: ret = locator.GetStringNames("litMultiSheetReady"); break;
                        default: ret = "-"; break;
                    }
                }
                else
                {
                    ret = "-";
                }
            }

            return ret;
        }

        public static string LocalizeMediaPathTypeStatus(PrinterMediaType type, PrinterMediaStatus status, ILiteralStringLocator locator, int number, int totalNumber)
        {
            string ret = string.Empty;

            if (null != locator)
            {
                // Ready is tested before Loaded, so Ready wins when both are set. Each branch
                // numbers rolls the same way as LocalizeMediaPathType: the generic literal when
                // totalNumber is 1, and literals for 1 to 6 otherwise.
                if ((status & PrinterMediaStatus.Ready) != 0)
                {
                    switch (type)
                    {
                        case PrinterMediaType.Roll:
                            if (totalNumber == 1)
                                ret = locator.GetStringNames("litRollReady");
                            else
                            {
                                if (number == 1)
                                    ret = locator.GetStringNames("litRoll1Ready");
                                else if (number == 2)
                                    ret = locator.GetStringNames("litRoll2Ready");
                                else if (number == 3)
                                    ret = locator.GetStringNames("litRoll3Ready");
                                else if (number == 4)
                                    ret = locator.GetStringNames("litRoll4Ready");
                                else if (number == 5)
                                    ret = locator.GetStringNames("litRoll5Ready");
                                else if (number == 6)
                                    ret = locator.GetStringNames("litRoll6Ready");
                                else
                                    ret = "-";
                            }
                            break;

                        case PrinterMediaType.Sheet: ret = locator.GetStringNames("litSingleSheetReady"); break;
                        case PrinterMediaType.Multisheet: ret = locator.GetStringNames("litMultiSheetReady"); break;
                        default: ret = "-"; break;
                    }
                }
                else if ((status & PrinterMediaStatus.Loaded) != 0)
                {
                    // The Loaded-without-Ready case uses the Standby literals instead of the Ready
                    // ones.
                    switch (type)
                    {
                        case PrinterMediaType.Roll:
                            if (totalNumber == 1)
                                ret = locator.GetStringNames("litRollStandby");
                            else
                            {
                                if (number == 1)
                                    ret = locator.GetStringNames("litRoll1Standby");
                                else if (number == 2)
                                    ret = locator.GetStringNames("litRoll2Standby");
                                else if (number == 3)
                                    ret = locator.GetStringNames("litRoll3Standby");
                                else if (number == 4)
                                    ret = locator.GetStringNames("litRoll4Standby");
                                else if (number == 5)
                                    ret = locator.GetStringNames("litRoll5Standby");
                                else if (number == 6)
                                    ret = locator.GetStringNames("litRoll6Standby");
                                else
                                    ret = "-";
                            }
                            break;

                        // In the standby branch only Roll and Sheet have literals, so Multisheet
                        // and every other type give "-". A status with neither Ready nor Loaded
                        // set also gives "-".
                        case PrinterMediaType.Sheet: ret = locator.GetStringNames("litSingleSheetStandby"); break;
                        default: ret = "-"; break;
                    }
                }
                else
                {
                    ret = "-";
                }
            }

            return ret;
        }

        #endregion localization
    }
}
