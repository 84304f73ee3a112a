namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

    /// <summary>
    /// This class contatins the converter to show/hide the plain paper icon.
    /// </summary>
    public class PrinterMediaTypeToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a printer media type to a visibility.
        /// </summary>
        /// <param name="value">The printer media type.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string param = parameter as string;
            if (value != null && param != null)
            {
                if (value is PrinterMediaType)
                {
                    // The parameter must name a PrinterMediaType member exactly as Enum.Parse
                    // reads it, case included; an unknown name throws ArgumentException from
                    // Enum.Parse.
                    PrinterMediaType currentParameter = (PrinterMediaType)Enum.Parse(typeof(PrinterMediaType), param);
                    if (currentParameter.Equals((PrinterMediaType)value))
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        // Hidden keeps the icon's layout space, so neighbouring elements do not
                        // move when the media type changes.
                        return Visibility.Hidden;
                    }
                }
                else
                {
                    throw new ArgumentException("Value or parameter values are incorrect.");
                }
            }
            else
            {
                // When both are null, only "value" is reported.
                throw new ArgumentNullException(value == null ? "value" : "parameter");
            }
        }

        /// <summary>
        /// Not implemented but no used.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        /// <exception cref="System.NotImplementedException">Not implemented.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// This class contatins the converter of TimeSpan to a boolean.
    /// </summary>
    public class TimeSpanTypeToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Set TimeSpanType from the parameter string, checks if the value is the same and if not is 
        /// NotRestricted, and then returns true if is Restricted.
        /// </summary>
        /// <param name="value">The time span type.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string param = parameter as string;
            if (value != null && param != null)
            {
                if (value is TimeSpanType)
                {
                    TimeSpanType currentParameter = (TimeSpanType)Enum.Parse(typeof(TimeSpanType), param);
                    // NotRestricted never yields true even when it matches the value, so a control
                    // bound with that parameter always shows as unchecked.
                    return currentParameter.Equals((TimeSpanType)value) && (currentParameter != TimeSpanType.NotRestricted);
                }
                else
                {
                    throw new ArgumentException("Value or parameter values are incorrect.");
                }
            }
            else
            {
                throw new ArgumentNullException(value == null ? "value" : "parameter");
            }
        }

        /// <summary>
        /// Converts a boolean back to the time span type given by the parameter, or NotRestricted.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        /// <exception cref="System.InvalidCastException">Exception if invalid conversion.</exception>
        /// <exception cref="System.ArgumentNullException">Exception if is null parameter.</exception>
        /// <exception cref="System.ArgumentException">Exception if invalid conversion.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value is neither bool nor bool?, so it is rejected here before the cast
            // below.
            if (!(value is bool) && !(value is bool?))
            {
                throw new InvalidCastException("Conversion source type: bool");
            }
            else
            {
                string param = parameter as string;
                if (param != null)
                {
                    try
                    {
                        TimeSpanType currentParameter = (TimeSpanType)Enum.Parse(typeof(TimeSpanType), param);
                        // Unchecking returns NotRestricted rather than leaving the previous type,
                        // so each bound control only switches its own type on or the restriction
                        // off.
                        return (bool)value ? currentParameter : TimeSpanType.NotRestricted;
                    }
                    catch
                    {
                        throw new ArgumentException("Value or parameter values are incorrect.");
                    }
                }
                else
                {
                    throw new ArgumentNullException("parameter");
                }
            }
        }
    }

    /// <summary>
    /// This class contatins the converter to get the privacy url from the current culture.
    /// </summary>
    public class CurrentCultureToUrlInfoPrivacyConverter : IValueConverter
    {
        /// <summary>
        /// Gets the privacy url by the current culture.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "This FxCop rule is wrong, info must be in lowercase.")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string url = "http://welcome.printvendor.example/country/";    
            string info = string.Empty;
            CultureInfo currentculture = value as CultureInfo;

            if (currentculture != null)
            {
                // A culture name such as "fr-FR" splits into language and region; a neutral or
                // invariant culture has no second part and falls back to the default below.
                string[] cultures = currentculture.Name.Split('-');
                if (cultures.Length > 1)
                {
                    // The link path is region first, then language. For "ca-ES" this gives
                    // "es/es/privacy.html", since Catalan is sent to the Spanish page.
                    info = cultures[1].ToLowerInvariant() + "/";
                    // Only the region part is lowercased; the language part is used as it appears
                    // in the culture name.
                    info += cultures[0] != "ca" ? cultures[0] : "es";
                    info += "/privacy.html";
                }
            }

            // Reached for a null or non-culture value and for names without a region, giving the
            // "us/en" page.
            if (string.IsNullOrEmpty(info))
            {
                info = "us/";
                info += "en";
                info += "/privacy.html";
            }

            url += info;

            return url;
        }
            
        /// <summary>
        /// Not implemented but no used.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        /// <exception cref="System.NotImplementedException">Not implemented.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// This class contatins the converter to show the printer name.
    /// </summary>
    public class ModelNameToShowConverter : IValueConverter
    {
        /// <summary>
        /// Gets the model name to show from the printer name.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string newName = string.Empty;
            string name = value as string;
            if (name != null)
            {
                // Prefixes are matched in order and case-sensitively, so "HP Designjet T520 24"
                // must keep coming before any broader T520 match that might be added; names with
                // other casing pass through unchanged.
                if (name.StartsWith("HP Designjet T120", StringComparison.Ordinal))
                {
                    newName = "HP DesignJet T120";
                }
                else if (name.StartsWith("HP Designjet T520 24", StringComparison.Ordinal))
                {
                    newName = "HP DesignJet T520 24-in";
                }
                else if (name.StartsWith("HP Designjet T520 36", StringComparison.Ordinal))
                {
                    newName = "HP DesignJet T520 36-in";
                }
                else
                {
                    newName = name;
                }
            }

            // A null or non-string value yields an empty string, not null.
            return newName;
        }

        /// <summary>
        /// Not implemented but no used.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        /// <exception cref="System.NotImplementedException">Not implemented.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Converts an ink label to a color.
    /// </summary>
    public class InkLabelToInkColorConverter : IValueConverter
    {
        /// <summary>
        /// Converts an ink label to an ink color.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "In this case the cyclomnatic complexity can not be reduced.")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string inkLabel = value as string;
            if (!string.IsNullOrEmpty(inkLabel))
            {
                string lightness = parameter as string;
                // Any parameter other than exactly "light" selects the dark shade, including
                // "Light" with a capital.
                if (string.IsNullOrEmpty(lightness) || lightness != "light")
                {
                    lightness = "dark";
                }

                string colorId;
                switch (inkLabel)
                {
                    // Labels sharing a case share one color pair, for example "LC" and "B1" both
                    // give #C2E7F7 light or #85CFEF dark.
                    case "LC":
                    case "B1":
                        colorId = lightness == "light" ? "#C2E7F7" : "#85CFEF";
                        break;

                    case "C":
                    case "B2":
                        colorId = lightness == "light" ? "#009FE3" : "#007DB3";
                        break;

                    case "LM":
                        colorId = lightness == "light" ? "#F1BFE0" : "#E380C1";
                        break;

                    case "M":
                        colorId = lightness == "light" ? "#EB1A75" : "#B11E4F";
                        break;

                    case "Y":
                        colorId = lightness == "light" ? "#FFED00" : "#E6D600";
                        break;

                    case "K":
                    case "MK":
                        colorId = lightness == "light" ? "#4F4F4F" : "#000000";
                        break;

                    case "DG":
                    case "PK":
                        colorId = lightness == "light" ? "#666666" : "#4D4D4D";
                        break;

                    case "LG":
                        colorId = lightness == "light" ? "#BFBFBF" : "#999999";
                        break;

                    case "G":
                        colorId = lightness == "light" ? "#999999" : "#666666";
                        break;

                    case "R":
                        colorId = lightness == "light" ? "#FF0000" : "#DC0000";
                        break;

                    // Unknown labels get the same near-black in both shades.
                    default:
                        colorId = lightness == "light" ? "#111111" : "#111111";
                        break;
                }

                // Returned as a hex string; the binding target must convert it to a brush or
                // color.
                return colorId;
            }
            else
            {
                // An empty label throws ArgumentNullException too, not only null.
                throw new ArgumentNullException("value");
            }
        }

        /// <summary>
        /// Not implemented but no used.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        /// <exception cref="System.NotImplementedException">Not implemented.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class MediaStatusToCompleteMediaStatusConverter : IValueConverter
    {
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "PrinterMediaVM", Justification = "PrinterMediaVM is the correct data type name.")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PrinterMediaVM mediaVm = value as PrinterMediaVM;
            if (mediaVm != null)
            {
                string status = string.Empty;

                // The status text is shown only when a media type is loaded; otherwise an empty
                // string is returned.
                if (!string.IsNullOrEmpty(mediaVm.MediaType))
                {
                    status = mediaVm.MediaTypeStatus;
                }

                return status;
            }
            else
            {
                // A null value also lands here, so a binding to an empty source throws instead of
                // showing nothing.
                throw new System.InvalidCastException("Conversion source type: PrinterMediaVM");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }

    public class NotificationToOpacityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a notification to an opacity.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double opacity = 1;
            Notification notification = value as Notification;

            // No notification means full opacity; only Error and Warn dim the element, to 0.4.
            if (notification == null)
            {
                opacity = 1;
            }
            else if (notification.Severity == Severity.Error || notification.Severity == Severity.Warning)
            {
                opacity = 0.4;
            }
            else
            {
                opacity = 1;
            }

            // Returned as a double so it can bind directly to Opacity.
            return opacity;
        }

        /// <summary>
        /// Not implemented but no used.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        /// <exception cref="System.NotImplementedException">Not implemented.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class OppositeBooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value of type bool to other value of type visibility.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>See summary.</returns>
        /// <exception cref="System.InvalidCastException">
        /// Exception if conversion is not valid.
        /// </exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool) && !(value is bool?))
            {
                throw new InvalidCastException("Conversion source type: bool");
            }

            // The target type must be exactly Visibility; binding to a property of any other type
            // throws.
            if (targetType == typeof(Visibility))
            {
                // True collapses the element, so it takes no layout space; false shows it.
                return (bool)value ?
                    Visibility.Collapsed :
                    Visibility.Visible;
            }
            else
            {
                throw new InvalidCastException("Conversion target types is Visibility.");
            }
        }

        /// <summary>
        /// Converts a value of type visibility to other value of type bool.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>See summary.</returns>
        /// <exception cref="System.InvalidCastException">
        /// Excepction if conversion is not valid.
        /// </exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Visibility))
            {
                throw new InvalidCastException("Conversion source type: Visibility");
            }

            if (targetType == typeof(bool))
            {
                // Both Hidden and Collapsed map back to true, so the round trip is not exact for
                // Hidden.
                return ((Visibility)value) != Visibility.Visible;
            }
            else
            {
                throw new InvalidCastException("Conversion target type is bool.");
            }
        }
    }    

    /// <summary>
    /// This class contatins the converter to set the status brush.
    /// </summary>
    public class StatusToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Sets the brush resource by the notification severity.
        /// </summary>
        /// <param name="value">The value: The notification.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-Notification value gets the same red as Error and any unlisted
            // severity.
            var notification = value as Notification;
            if (notification == null)
            {
                // Returned as a hex string, like the other cases, for the binding target to
                // convert.
                return "#D5410B";
            }

            if (notification.Severity == Severity.Ok)
            {
                return "#45CF31";
            }
            
            if (notification.Severity == Severity.Warning)
            {
                return "#FFF600";
            }

            return "#D5410B";
        }
        
        /// <summary>
        /// Not implemented but no used.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        /// <exception cref="System.NotImplementedException">Not implemented.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// This class contatins the converter of a tab name to a tab index.
    /// </summary>
    public class TabLabelToTabIndexConverter : IValueConverter
    {
        /// <summary>
        /// Sets a tab index according to the tab name.
        /// </summary>
        /// <param name="value">The value: The tab name.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index;
            var id = value as string;
            // These labels must stay in step with the index order in ConvertBack and with the tab
            // order in the view; unknown labels and null select the first tab.
            if (id == null || id == "Overview")
            {
                index = 0;
            }
            else if (id == "Supplies")
            {
                index = 1;
            }
            else if (id == "Support")
            {
                index = 2;
            }
            else if (id == "Admin")
            {
                index = 3;
            }
            else if (id == "Color Center")
            {
                index = 4;
            }
            else if (id == "Job Center")
            {
                index = 5;
            }
            else
            {
                index = 0;
            }

            return index;
        }

        /// <summary>
        /// Sets the tab name according to the tab index.
        /// </summary>
        /// <param name="value">The value: The tab index.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 runs before the type test below, so a value it cannot convert (such
            // as a non-numeric string) throws here instead of falling back to "Overview"; a null
            // value becomes 0 and maps to "Overview".
            int valueTransformed = System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
            string id;
            // Only an int source is honoured; any other numeric type that converted above is still
            // treated as index 0, and an index outside 0 to 5 also gives "Overview".
            if ((!(value is int) && !(value is int?)) || valueTransformed == 0)
            {
                id = "Overview";
            }
            else if (valueTransformed == 1)
            {
                id = "Supplies";
            }
            else if (valueTransformed == 2)
            {
                id = "Support";
            }
            else if (valueTransformed == 3)
            {
                id = "Admin";
            }
            else if (valueTransformed == 4)
            {
                id = "Color Center";
            }
            else if (valueTransformed == 5)
            {
                id = "Job Center";
            }
            else
            {
                id = "Overview";
            }

            return id;
        }
    }

    /// <summary>
    /// This class contains the converter of an enumeration value to a list index, for lists that hold
    /// one entry per value in the enumeration's order (the alert settings' AlertStatusValues).
    /// </summary>
    public class EnumToIndexConverter : IValueConverter
    {
        /// <summary>
        /// Gets the index of the enumeration value: its number.
        /// </summary>
        /// <param name="value">The enumeration value.</param>
        /// <param name="targetType">The type of the target property, as a Type object.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the enumeration value of the index.
        /// </summary>
        /// <param name="value">The index.</param>
        /// <param name="targetType">The enumeration type.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Enum.ToObject(targetType, value);
        }
    }

    /// <summary>
    /// Converts a printer web page name (a LinksEWSType name, as the main view model's link
    /// parameters give it) and the printer's address into the page's address.
    /// </summary>
    public class LinksEWSTypeToUrlConverter : IMultiValueConverter
    {
        /// <summary>
        /// Gives "http://" + the printer's address + the page's path in Constants.
        /// </summary>
        /// <param name="values">The page name and the printer's address.</param>
        /// <param name="targetType">The type of the target property.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The page's address; null while the name or the address is missing.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            LinksEWSType link;
            if (values.Length < 2 || !(values[1] is string) || !Enum.TryParse(values[0] as string, out link))
            {
                return null;
            }

            string path;
            switch (link)
            {
                case LinksEWSType.NetworkSettings: path = Constants.UrlEWSNetworkSettings; break;
                case LinksEWSType.NetworkSettingsJuno: path = Constants.UrlEWSNetworkSettingsJuno; break;
                case LinksEWSType.AdvancedPrinterSettings: path = Constants.UrlEWSAdvancedPrinterSettings; break;
                case LinksEWSType.SecuritySettingsJuno: path = Constants.UrlEWSSecuritySettingsJuno; break;
                case LinksEWSType.JobCenter: path = Constants.UrlEWSJobCenter; break;
                case LinksEWSType.JobCenterJuno: path = Constants.UrlEWSJobCenterJuno; break;
                case LinksEWSType.PaperManagement: path = Constants.UrlEWSPaperManagement; break;
                case LinksEWSType.PaperManagementJuno: path = Constants.UrlEWSPaperManagementJuno; break;
                case LinksEWSType.PantoneEmulation: path = Constants.UrlEWSPantoneEmulation; break;
                case LinksEWSType.PantoneEmulationJaguar: path = Constants.UrlEWSPantoneEmulationJaguar; break;
                case LinksEWSType.FWUpdate: path = Constants.UrlEWSFirmwareUpdate; break;
                case LinksEWSType.FWUpdateJuno: path = Constants.UrlEWSFirmwareUpdateJuno; break;
                case LinksEWSType.ExportPaperPreset: path = Constants.UrlEWSExportPaperPreset; break;
                case LinksEWSType.ExportPaperPresetJaguar: path = Constants.UrlEWSExportPaperPresetJaguar; break;
                default: path = string.Empty; break;
            }

            return "http://" + values[1] + path;
        }

        /// <summary>
        /// Not used.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Nothing: it throws.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
