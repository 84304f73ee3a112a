/*
 * Turns one ink cartridge record into display-ready text, flags and numbers for a supplies view,
 * and offers static helpers that localize ink names and map statuses to notifications. Each
 * instance holds the wrapped Ink plus, when built with a printer configuration, the supplies-view
 * settings. Those settings decide whether the brand and refilled fields or the raw status value
 * decide the non-genuine and altered flags. Most text getters fetch an ILiteralStringLocator from
 * ServiceLocator on each read and fall back to a single dash when data is missing. Reading Status
 * can overwrite the wrapped ink's Status field, so flags and InkStatusVM read afterwards see the
 * rewritten value.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.Globalization;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Config;

    /// <summary>
    /// InkVM represents an Ink object and encapsulates all the logic needed to
    /// assure that all the values that the view needs are prepared to be
    /// bound and shown to the final user.
    /// </summary>
    public class InkVM
    {
        /// <summary>
        /// Label of the ink group.
        /// </summary>
        private SuppliesColors inkGroupId;

        /// <summary>
        /// The instance of ink class.
        /// </summary>
        private Ink ink;

        /// <summary>
        /// Indicate when necessary replace "HP" by "--".
        /// </summary>
        private bool isNecessaryReplaceHPbyDoubleDashes = false;

        /// <summary>
        /// Instance of SuppliesViewConf object.
        /// </summary>
        private SuppliesViewConf suppliesViewConf = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="InkVM"/> class.
        /// </summary>
        /// <param name="ink">Instance of Arcadia ink object.</param>
        public InkVM(Ink ink)
        {
            // A null ink leaves every field at its default, so ink stays null and the label stays
            // at the enum's default; getters that check ink for null then return their dash or
            // zero values.
            if (ink != null)
            {
                this.ink = ink;
                // The group id starts as the ink's own label but is writable through InkGroupId,
                // so the two can later differ; Label and Name always read the ink's label, not
                // this field.
                this.inkGroupId = this.ink.Label;
                this.isNecessaryReplaceHPbyDoubleDashes = false;
                this.suppliesViewConf = null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InkVM"/> class.
        /// </summary>
        /// <param name="ink">Instance of Arcadia ink object.</param>
        /// <param name="printerSKUConf">Instance of PrinterSKUConf.</param>
        public InkVM(Ink ink, PrinterSKUConf printerSKUConf)
        {
            if (ink != null && printerSKUConf != null)
            {
                this.ink = ink;
                this.inkGroupId = this.ink.Label;
                // Both settings come from the same SuppliesView object, and both are left at their
                // defaults if either argument is null.
                this.isNecessaryReplaceHPbyDoubleDashes = printerSKUConf.UIConf.SuppliesView.ReplaceHPbyDoubleDashes;
                this.suppliesViewConf = printerSKUConf.UIConf.SuppliesView;
            }
        }

        /// <summary>
        /// Gets or sets an SuppliesColors value representing the ink name.
        /// </summary>
        public SuppliesColors InkGroupId
        {
            get { return this.inkGroupId; }
            set { this.inkGroupId = value; }
        }

        /// <summary>
        /// Gets the ink.
        /// </summary>
        public Ink Ink
        {
            get { return this.ink; }
        }

        /// <summary>
        /// Returns the localized ink label.
        /// </summary>
        /// <param name="numberName">The complete ProductNumber                        
        /// starting with HP.</param>
        /// <param name="labelInk">Label of the ink group.</param>
        /// <param name="locator">Locator to obtain the
        /// localized color.</param>
        /// <param name="inkOrder">Ink order number
        /// used in auxiliary colors (e.g.: HP amarilla 2).</param>
        /// <returns>A string containing the localized
        /// label.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "The optional argument is required.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Review, its okay.")]
        public static string LocalizeInkName(string numberName, SuppliesColors labelInk, ILiteralStringLocator locator, int inkOrder = -1)
        {
            // The dash is the result whenever the locator is null, the name is the dash
            // placeholder, or the color has no case below.
            string result = "-";

            // Only an ordinal, case-sensitive match on the prefix followed by a space triggers the
            // trim, so a name without that exact prefix is used unchanged.
            if (numberName != null && numberName.StartsWith("HP ", StringComparison.Ordinal))
            {
                numberName = numberName.TrimStart("HP ".ToCharArray());
            }

            // A name that is already the dash placeholder, as Name passes for a null ink, is
            // returned as the dash rather than formatted into a localized label.
            if (locator != null && numberName != "-")
            {
                // Each color case looks up its own literal key, and the localized literal is used
                // as a composite format string whose {0} slot receives the product name.
                switch (labelInk)
                {
                    case SuppliesColors.Cyan:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkCyan"), numberName, inkOrder);
                        break;

                    case SuppliesColors.Magenta:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkMagenta"), numberName, inkOrder);
                        break;

                    case SuppliesColors.Yellow:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkYellow"), numberName, inkOrder);
                        break;

                    case SuppliesColors.Black:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkBlack"), numberName, inkOrder);
                        break;

                    case SuppliesColors.Gray:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkGray"), numberName, inkOrder);
                        break;

                    case SuppliesColors.PhotoBlack:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkPhotoBlack"), numberName, inkOrder);
                        break;

                    case SuppliesColors.MatteBlack:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkMatteBlack"), numberName, inkOrder);
                        break;

                    case SuppliesColors.Red:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkRed"), numberName, inkOrder);
                        break;

                    case SuppliesColors.LightGray:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkLightGray"), numberName, inkOrder);
                        break;

                    case SuppliesColors.DarkGray:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkDarkGray"), numberName, inkOrder);
                        break;

                    case SuppliesColors.LightMagenta:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkLightMagenta"), numberName, inkOrder);
                        break;

                    case SuppliesColors.LightCyan:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkLightCyan"), numberName, inkOrder);
                        break;

                    case SuppliesColors.B1:                  
		                {
                            // Unlike the localized cases, these two build a fixed format string
                            // and append the order number unconditionally, so the default of -1
                            // also ends up in the text.
                            string message1 = "HP {0} B1 " + inkOrder;
                            result = string.Format(CultureInfo.InvariantCulture, message1, numberName);
	                    }
                        break;

                    case SuppliesColors.B2:
		                {
                            string message2 = "HP {0} B2 " + inkOrder;
                            result = string.Format(CultureInfo.InvariantCulture, message2, numberName);
	                    }
                        break;

                    case SuppliesColors.Blue:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkBlue"), numberName, inkOrder);
                        break;

                    case SuppliesColors.Green:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkGreen"), numberName, inkOrder);
                        break;

                    case SuppliesColors.ChromaticBlue:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkChromaticBlue"), numberName, inkOrder);
                        break;

                    case SuppliesColors.ChromaticGreen:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkChromaticGreen"), numberName, inkOrder);
                        break;

                    case SuppliesColors.ChromaticRed:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkChromaticRed"), numberName, inkOrder);
                        break;

                    case SuppliesColors.GlossEnhancer:
                        result = GetAuxLiteralColor(locator.GetStringNames("litNameInkGlossEnhancer"), numberName, inkOrder);
                        break;

                    // Colors with no case, such as any flag combination or a color only Label
                    // handles, yield the dash.
                    default:
                        result = "-";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets auxiliar literal for colors.
        /// </summary>
        /// <param name="locatorName">Color name.</param>
        /// <param name="numberName">Ink type.</param>
        /// <param name="inkOrder">Order.</param>
        /// <returns>Color name literal.</returns>
        private static string GetAuxLiteralColor(string locatorName, string numberName, int inkOrder)
        {
            // The localized literal is the format template; when an order number is given it is
            // appended after a space before formatting.
            string inkNameAux = locatorName;

            // Only positive orders add a suffix; the default -1 and zero leave the template
            // unchanged. For example, order 2 turns a template "{0} yellow" into "{0} yellow 2".
            if (inkOrder > 0)
            {
                inkNameAux = locatorName + " " + inkOrder;
            }

            // The invariant culture is used so formatting of the inserted name does not depend on
            // the thread culture.
            return string.Format(CultureInfo.InvariantCulture, inkNameAux, numberName);
        }

        /// <summary>
        /// Returns a notification with ink status information.
        /// </summary>
        /// <param name="status">The ink status.</param>
        /// <param name="locator">Locator to obtain the localized
        /// status.</param>
        /// <returns>A notification with ink status information.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Review, its okay.")]
        public static Notification LocalizeInkStatus(InkStatus status, ILiteralStringLocator locator)
        {
            // With a null locator this warning-level dash is returned unchanged, so callers always
            // get a notification object.
            Notification result = new Notification("-", Severity.Warning);

            if (locator != null)
            {
                // Statuses are grouped into shared literals: healthy states give Ok, unusable
                // cartridges give Error, and states that still allow printing but need attention
                // give Warning.
                switch (status)
                {
                    // These three are the same statuses that HighestInkStatus may replace with a
                    // low-level status, so a healthy cartridge with little ink reaches the low-ink
                    // case instead.
                    case InkStatus.Working:
                    case InkStatus.NewGenuineHP:
                    case InkStatus.Used:
                        result = new Notification(locator.GetStringNames("litOkAllRight"), Severity.Ok);
                        break;
                    // Incorrect and incompatible cartridges share one literal; safe stop mode
                    // further down reuses the same literal.
                    case InkStatus.IncorrectConsumable:
                    case InkStatus.IncompatibleConsumable:
                        result = new Notification(locator.GetStringNames("litStatusSuppliesIncompatible"), Severity.Error);
                        break;
                    case InkStatus.InvalidStatus:
                    case InkStatus.PendingReseat:
                    case InkStatus.PendingReplace:
                    case InkStatus.WrongRegion:
                    case InkStatus.Error:
                    case InkStatus.Reseat:
                    case InkStatus.MisInstalled:
                        result = new Notification(locator.GetStringNames("litError"), Severity.Error);
                        break;
                    case InkStatus.InWrongSlot:
                        result = new Notification(locator.GetStringNames("litStatusSuppliesWrongSlot"), Severity.Error);
                        break;
                    case InkStatus.NotPresent:
                        result = new Notification(locator.GetStringNames("litStatusSuppliesMissing"), Severity.Error);
                        break;
                    case InkStatus.Empty:
                        result = new Notification(locator.GetStringNames("litStatusSuppliesOutOfInk"), Severity.Error);
                        break;
                    // A third-party cartridge is only a warning, while the status property may
                    // have rewritten the ink to this value from its brand field.
                    case InkStatus.NonHP:
                        result = new Notification(locator.GetStringNames("litCompatible"), Severity.Warning);
                        break;
                    // All refilled and counterfeit variants collapse into one altered warning;
                    // IsAlteredHPInk checks the same five values when the refilled flag is not in
                    // use.
                    case InkStatus.RefilledBlack:
                    case InkStatus.RefilledColor:
                    case InkStatus.CounterfeitBlack:
                    case InkStatus.CounterfeitColor:
                    case InkStatus.Refilled:
                        result = new Notification(locator.GetStringNames("litAltered"), Severity.Warning);
                        break;
                    // Safe stop mode is shown with the incompatible text but also drives
                    // IsSafeStopModeHPInk, which hides level values elsewhere.
                    case InkStatus.SafeStopMode:
                        result = new Notification(locator.GetStringNames("litStatusSuppliesIncompatible"), Severity.Error);
                        break;
                    // Low-level statuses usually arrive here through HighestInkStatus, which takes
                    // them from the ink's LevelStatus.
                    case InkStatus.VeryLowLevel:
                    case InkStatus.LowLevel:
                    case InkStatus.InkLowToStartUp:
                        result = new Notification(locator.GetStringNames("litStatusSuppliesLowInk"), Severity.Warning);
                        break;
                    case InkStatus.Expired:
                        result = new Notification(locator.GetStringNames("litStatusSuppliesExpired"), Severity.Warning);
                        break;
                    default:
                        result = new Notification("-", Severity.Warning);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets a value indicating if the ink is non-HP ink.
        /// </summary>
        public bool IsNonHPInk
        {
            get
            {
                bool isNonHPInkValue = false;

                // When the configuration says the brand field is reliable, the manufacturer
                // decides; otherwise only the NonHP status value marks the ink.
                if (this.suppliesViewConf != null && this.suppliesViewConf.UsesBrand)
                {
                    // An empty slot is excluded so a missing cartridge, whose brand may not be
                    // known, is not flagged as third-party.
                    if (this.ink.Brand != ManufacturerType.Hp && this.ink.Status != InkStatus.NotPresent)
                    {
                        isNonHPInkValue = true;
                    }
                }
                else
                {
                    // Without a configuration, or when brand is not used, this also sees a NonHP
                    // value written earlier by the Status getter.
                    switch (this.ink.Status)
                    {
                        case InkStatus.NonHP:
                            isNonHPInkValue = true;
                            break;
                        default:
                            isNonHPInkValue = false;
                            break;
                    }
                }

                return isNonHPInkValue;
            }
        }

        /// <summary>
        /// Gets a value indicating if the ink is refilled or counterfeit HP ink.
        /// </summary>
        public bool IsAlteredHPInk
        {
            get
            {
                bool isAlteredInkValue = false;

                // As with the brand check, the configuration picks between the dedicated refilled
                // flag and the status value.
                if (this.suppliesViewConf != null && this.suppliesViewConf.UsesIsRefilled)
                {
                    if (this.ink.IsRefilled)
                    {
                        isAlteredInkValue = true;
                    }
                }
                else
                {
                    // Refilled and counterfeit statuses count alike here; the Status getter may
                    // have already set Refilled from the flag.
                    switch (this.ink.Status)
                    {
                        case InkStatus.RefilledBlack:
                        case InkStatus.RefilledColor:
                        case InkStatus.CounterfeitBlack:
                        case InkStatus.CounterfeitColor:
                        case InkStatus.Refilled:
                            isAlteredInkValue = true;
                            break;
                        default:
                            isAlteredInkValue = false;
                            break;
                    }
                }

                return isAlteredInkValue;
            }
        }

        /// <summary>
        /// Gets a value indicating if the ink is in safe stop mode.
        /// </summary>
        public bool IsSafeStopModeHPInk
        {
            get
            {
                bool isSafeStopModeHPInk = false;

                // Safe stop mode is read from the status alone, with no configuration switch.
                switch (this.ink.Status)
                {
                    case InkStatus.SafeStopMode:
                        isSafeStopModeHPInk = true;
                        break;
                    default:
                        isSafeStopModeHPInk = false;
                        break;
                }

                return isSafeStopModeHPInk;
            }
        }

        /// <summary>
        /// Gets a value indicating if the ink is non-HP, altered or in safe stop mode.
        /// </summary>
        public bool NonHPInkInstalled
        {
            get
            {
                bool nonHPInkInstalled = false;

                // The three flags are combined so ExpirationDate can treat any non-genuine,
                // altered or safe-stopped cartridge as out of warranty.
                if (this.IsNonHPInk || this.IsAlteredHPInk || this.IsSafeStopModeHPInk)
                {
                    nonHPInkInstalled = true;
                }

                return nonHPInkInstalled;
            }
        }

        /// <summary>
        /// Gets value informing International Committee for Display Graphical Arts acronym 
        /// of label ink Cyan Ink, Cyan light Ink, Magenta Ink, Magenta light Ink, Yellow Ink, 
        /// Black Ink, Photo Black Ink and Matte Black Ink.
        /// </summary>
        public string Label
        {
            get
            {
                // The dash remains when the ink is null or its label has none of the tested flags.
                string label = "-";
                if (this.ink != null)
                {
                    SuppliesColors labelInk = this.ink.Label;
                    // Labels are tested as bit flags in a fixed order and the first match wins, so
                    // a label carrying several flags gets the abbreviation of the earliest tested
                    // one.
                    if ((labelInk & SuppliesColors.Cyan) != 0)
                    {
                        label = "C";
                    }
                    else if ((labelInk & SuppliesColors.Magenta) != 0)
                    {
                        label = "M";
                    }
                    else if ((labelInk & SuppliesColors.Yellow) != 0)
                    {
                        label = "Y";
                    }
                    else if ((labelInk & SuppliesColors.Black) != 0)
                    {
                        label = "K";
                    }
                    else if ((labelInk & SuppliesColors.Red) != 0)
                    {
                        label = "R";
                    }
                    else if ((labelInk & SuppliesColors.Green) != 0)
                    {
                        label = "GN";
                    }
                    else if ((labelInk & SuppliesColors.Blue) != 0)
                    {
                        label = "B";
                    }
                    else if ((labelInk & SuppliesColors.LightCyan) != 0)
                    {
                        label = "LC";
                    }
                    else if ((labelInk & SuppliesColors.LightMagenta) != 0)
                    {
                        label = "LM";
                    }
                    else if ((labelInk & SuppliesColors.Orange) != 0)
                    {
                        label = "O";
                    }
                    else if ((labelInk & SuppliesColors.Gray) != 0)
                    {
                        label = "G";
                    }
                    else if ((labelInk & SuppliesColors.LightGray) != 0)
                    {
                        label = "LG";
                    }
                    else if ((labelInk & SuppliesColors.PhotoBlack) != 0)
                    {
                        label = "PK";
                    }
                    else if ((labelInk & SuppliesColors.MatteBlack) != 0)
                    {
                        label = "MK";
                    }
                    else if ((labelInk & SuppliesColors.DarkGray) != 0)
                    {
                        label = "DG";
                    }
                    else if ((labelInk & SuppliesColors.GlossEnhancer) != 0)
                    {
                        label = "E";
                    }
                    else if ((labelInk & SuppliesColors.Violet) != 0)
                    {
                        label = "V";
                    }
                    else if ((labelInk & SuppliesColors.B1) != 0)
                    {
                        label = "B1";
                    }
                    else if ((labelInk & SuppliesColors.B2) != 0)
                    {
                        label = "B2";
                    }
                    else if ((labelInk & SuppliesColors.ChromaticBlue) != 0)
                    {
                        label = "CB";
                    }
                    else if ((labelInk & SuppliesColors.ChromaticRed) != 0)
                    {
                        label = "CR";
                    }
                    else if ((labelInk & SuppliesColors.ChromaticGreen) != 0)
                    {
                        label = "CG";
                    }
                }

                return label;
            }
        }

        /// <summary>
        /// Gets ink name.
        /// </summary>
        public string Name
        {
            get
            {
                // A null ink gives the dash as name and Unknown as label, and LocalizeInkName then
                // returns the dash because the name is the placeholder.
                string name = "-";
                SuppliesColors labelInk = SuppliesColors.Unknown;

                if (this.ink != null)
                {
                    name = this.ink.Name;
                    labelInk = this.ink.Label;
                }

                // The ink's order feeds the numbered suffix for auxiliary colors; -1 is passed for
                // a null ink so no suffix is added.
                string inkName = LocalizeInkName(name, labelInk, ServiceLocator.GetService<ILiteralStringLocator>(), this.ink != null ? this.ink.Order : -1);

                // When the configuration asks for it, a third-party ink's prefix is stripped and a
                // double dash is placed in front instead.
                if (this.isNecessaryReplaceHPbyDoubleDashes && this.IsNonHPInk)
                {
                    return "-- " + inkName.TrimStart("HP ".ToCharArray());
                }
                else
                {
                    return inkName;
                }
            }
        }

        /// <summary>
        /// Gets the ink status.
        /// </summary>
        public Notification Status
        {
            get
            {
                // Unknown is passed on for a null ink, which LocalizeInkStatus maps to the default
                // warning dash.
                InkStatus inkStatus = InkStatus.Unknown;
                if (this.ink != null)
                {
                    // The refilled flag takes precedence over the brand; only when it is not set
                    // or not in use is the brand checked.
                    if (this.ink.IsRefilled && this.suppliesViewConf != null && this.suppliesViewConf.UsesIsRefilled)
                    {
                        this.ink.Status = InkStatus.Refilled;
                    }
                    else if (this.ink.Brand != ManufacturerType.Hp && this.suppliesViewConf != null && this.suppliesViewConf.UsesBrand && this.ink.Status != InkStatus.NotPresent)
                    {
                        // These writes change the wrapped ink itself, so every later read of the
                        // status, including InkStatusVM and the flag properties, sees the
                        // rewritten value.
                        this.ink.Status = InkStatus.NonHP;
                    }

                    // The level status may replace a healthy status here before the status is
                    // turned into a notification.
                    inkStatus = InkVM.HighestInkStatus(this.ink);
                }

                // The localizer returns a fresh notification on every read, so bindings get a new
                // object each time.
                return InkVM.LocalizeInkStatus(inkStatus, ServiceLocator.GetService<ILiteralStringLocator>());
            }
        }

        /// <summary>
        /// Gets the ink status.
        /// </summary>
        public InkStatus InkStatusVM
        {
            get
            {
                // Unlike Status, this getter does not rewrite the ink's status from the brand or
                // refilled fields, so it reports the stored status unless Status was read earlier.
                InkStatus inkStatus = InkStatus.Unknown;

                if (this.ink != null)
                {
                    // A healthy status combined with a low level reports the low level, as in
                    // HighestInkStatus.
                    inkStatus = InkVM.HighestInkStatus(this.ink);
                }

                return inkStatus;
            }
        }

        /// <summary>
        /// Gets the text to show as ink level.
        /// </summary>
        public string Level
        {
            get
            {
                // A null ink or an unknown level of -1 leaves the dash.
                string level = "-";

                if (this.ink != null)
                {
                    // Altered or safe-stopped cartridges show the localized not-applicable text
                    // instead of a percentage, since their level is not presented.
                    if (this.IsAlteredHPInk || this.IsSafeStopModeHPInk)
                    {
                        level = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litNotApplicableUppercase");
                    }
                    else if (this.ink.Level != -1)
                    {
                            // The level is appended with a percent sign, so a level of 45 shows as
                            // "45%".
                            level = this.ink.Level + "%";
                    }
                }

                return level;
            }
        }

        /// <summary>
        /// Gets the text to show as estimated ink level.
        /// </summary>
        public string EstimatedInkLevel
        {
            get
            {
                // The dash stays for a null ink or when the estimated value is -1.
                string level = "-";

                if (this.ink != null)
                {
                    // Only altered cartridges get the not-applicable text here; safe stop mode
                    // does not, unlike Level.
                    if (this.IsAlteredHPInk)
                    {
                        level = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litNotApplicableUppercase");
                    }
                    else if (this.ink.EstimatedInkLevel != -1)
                    {
                        level = this.ink.Level.ToString(CultureInfo.InvariantCulture);
                    }
                }

                return level;
            }
        }

        /// <summary>
        /// Gets value informing ink estimated level. Native value type instead of formated string like Level does.
        /// </summary>
        public int NumericLevel
        {
            get
            {
                // Zero is also the result for a level outside 0 to 100, such as the -1 unknown
                // value, so the bound number stays in a percent range.
                int level = 0;

                // Altered and safe-stop cartridges are forced to 0. A null ink also gives 0.
                if (this.ink != null && (this.IsAlteredHPInk || this.IsSafeStopModeHPInk))
                {
                    level = 0;
                }
                else if (this.ink != null && this.ink.Level >= 0 && this.ink.Level <= 100)
                {
                    // A level of 72, for example, passes through unchanged.
                    level = this.ink.Level;
                }

                return level;
            }
        }

        /// <summary>
        /// Gets the text to show as ink expiration date.
        /// </summary>
        public string ExpirationDate
        {
            get
            {
                // The dash remains for a null ink or when the date formats to one of the two fixed
                // strings checked below.
                string expirationDate = "-";

                if (this.ink != null)
                {
                    // A cartridge that is out of warranty or that NonHPInkInstalled flags shows
                    // the localized out-of-warranty text instead of any date.
                    if (this.ink.WarrantyStatus == WarrantyStatus.NotOnWarranty || this.NonHPInkInstalled)
                    {
                        expirationDate = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litOutOfWarrantyLowerCase");
                    }
                    else if (this.ink.ExpirationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) != "1001-01-01")
                    {
                        // Both fixed-string checks compare the invariant year-month-day form, so
                        // they do not depend on the display culture.
                        if (this.ink.ExpirationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) != "1970-01-01")
                        {
                            // The display uses the configured culture's short date pattern while
                            // formatting with the current thread culture.
                            expirationDate = this.ink.ExpirationDate.ToString(FuturamaConfiguration.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture);
                        }
                    }
                }

                return expirationDate;
            }
        }

        /// <summary>
        /// Gets the ProductNumber of the ink.
        /// </summary>
        public string ProductNumber
        {
            get
            {
                // Null or empty product numbers fall back to the dash.
                string productNumber = "-";

                if (this.ink != null)
                {
                    if (!string.IsNullOrEmpty(this.ink.ProductNumber))
                    {
                        productNumber = this.ink.ProductNumber;
                    }
                }

                return productNumber;
            }
        }

        /// <summary>
        /// Gets the text to show as ink maximum capacity.
        /// </summary>
        public string MaxCapacity
        {
            get
            {
                // The dash is kept for a null ink or a negative capacity.
                string maxCapacity = "-";

                if (this.ink != null && this.ink.MaxCapacity >= 0)
                {
                    // The unit string is matched exactly and case-sensitively, so any spelling
                    // other than the three listed falls to the unitless default.
                    switch (this.ink.UnitCapacity)
                    {
                        case "tenthsOfMilliliters":
                            // Tenths are divided by 10 and rounded before the interval mapping;
                            // Math.Round uses banker's rounding, so 385 becomes 38.5 and then 38,
                            // while 395 becomes 40.
                            maxCapacity = CheckSirusPlatformAndApplyIntervals(Convert.ToInt32(Math.Round(this.ink.MaxCapacity / 10.0), CultureInfo.InvariantCulture)) + " " + ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litMilliliters");
                            break;
                        case "Milliliters":
                        case "milliliters":
                            // Milliliter values go straight to the interval mapping and get the
                            // localized milliliter unit appended.
                            maxCapacity = CheckSirusPlatformAndApplyIntervals(this.ink.MaxCapacity) + " " + ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litMilliliters");
                            break;
                        default:
                            // Unknown units show the number alone, with no unit text.
                            maxCapacity = CheckSirusPlatformAndApplyIntervals(this.ink.MaxCapacity).ToString(CultureInfo.InvariantCulture);
                            break;
                    }
				}

				return maxCapacity;
            }
		}

        /// <summary>
        /// Checks the platform and applies the interval in case of Sirius Platfom 
        /// for AmpereXL and Candela printers.
        /// </summary>
        /// <param name="maxCapacity">Ink Max Capacity. </param>
        /// <returns>Ink Max Capacity interval value. </returns>
        private int CheckSirusPlatformAndApplyIntervals(int maxCapacity)
        {
            // The value passes through unchanged unless the supplies configuration is the Sirius
            // subtype and the ink's family name matches one of the two handled families.
            int maxCapacityVal = maxCapacity;

            // The type check also fails for a null configuration, as with the one-argument
            // constructor, so those instances never remap capacities.
            if (this.suppliesViewConf is SuppliesViewConfSirius)
            {
                // The family name is compared with exact, case-sensitive string equality, and any
                // other family keeps the raw value.
                if (this.Ink.FamilyName == "NESTA")
                {
                    maxCapacityVal = AmpereXLInkCapacityIntervals(maxCapacity);
                }
                else if (this.Ink.FamilyName == "OASIS")
                {
                    maxCapacityVal = CandelaInkCapacityIntervals(maxCapacity);
                }
            }

            return maxCapacityVal;
        }

        /// <summary>
        /// Applies the Ink Capacity intervals for the AmpereXL printer.
        /// </summary>
        /// <param name="maxCapacity">Ink Max Capacity Value</param>
        /// <returns> Interval value. </returns>
        private static int AmpereXLInkCapacityIntervals(int maxCapacity)
        {
            // Each capacity is snapped to one of three fixed display values.
            int maxCapacityVal = 0;

            // The int is compared against a fractional bound, so in effect 33 and below map to 29
            // and 34 and above start the next band.
            if (maxCapacity < 33.5)
            {
                maxCapacityVal = 29;
            }
            else if (maxCapacity >= 33.5 && maxCapacity < 59)
            {
                // Values from 34 to 58 map to 38; a capacity of 38 therefore stays 38.
                maxCapacityVal = 38;
            }
            else
            {
                // Everything from 59 upward, however large, maps to 80.
                maxCapacityVal = 80;
            }

            return maxCapacityVal;
        }

        /// <summary>
        /// Applies the Ink Capacity intervals for the Candela printer.
        /// </summary>
        /// <param name="maxCapacity">Ink Max Capacity Value.</param>
        /// <returns>Interval value. </returns>
        private static int CandelaInkCapacityIntervals(int maxCapacity)
        {
            // Each capacity is snapped to one of four fixed display values.
            int maxCapacityVal = 0;

            // Anything below 60, including zero, maps to 40.
            if (maxCapacity < 60)
            {
                maxCapacityVal = 40;
            }
            else if (maxCapacity >= 60 && maxCapacity < 90)
            {
                maxCapacityVal = 69;
            }
            else if (maxCapacity >= 90 && maxCapacity < 150)
            {
                // For example, a capacity of 100 falls in this band and shows as 130.
                maxCapacityVal = 130;
            }
            else
            {
                // Everything from 150 upward maps to 300.
                maxCapacityVal = 300;
            }

            return maxCapacityVal;
        }
        
        /// <summary>
        /// outputs the highest severity ink status based on level and status
        /// </summary>
        /// <param name="ink">ink status</param>
        /// <returns>highest severity ink status based on level and status</returns>
        private static InkStatus HighestInkStatus(Ink ink)
        {
            // Unknown is returned for a null ink.
            InkStatus inkStatus = InkStatus.Unknown;

	        if (ink != null)
	        {
                // Only these three healthy statuses may be overridden by the level status; any
                // problem status keeps priority over low ink.
                if (ink.Status == InkStatus.Working || 
                    ink.Status == InkStatus.NewGenuineHP || 
                    ink.Status == InkStatus.Used)
                {
                    // A Used cartridge whose LevelStatus is LowLevel, for example, is reported as
                    // LowLevel, which LocalizeInkStatus turns into the low-ink warning.
                    if (ink.LevelStatus == InkStatus.LowLevel || 
                        ink.LevelStatus == InkStatus.VeryLowLevel)
                    {
                        inkStatus = ink.LevelStatus;
                    }
                    else
                    {
                        inkStatus = ink.Status;
                    }                
                }
                else
                {
                    // Error, empty, altered and other non-healthy statuses are returned as they
                    // are, whatever the level status says.
                    inkStatus = ink.Status;
                }
	        }

	        return inkStatus;
        }
    }
}
