/*
 * Decides whether a printer's firmware needs upgrading by matching its model name, firmware
 * version string and, in one overload, its serial number against fixed patterns, and gathers the
 * printers that match so they can be shown. The checks are static and share static state.
 * CheckPrinterModel sets ModelTagToDisplay whenever a model matches, even when a later check
 * fails. Each IsFWUpgradeNeeded overload sets ModelNameToDisplay only when it returns true.
 * UpdatePrinterModels reads both values, so it reflects the most recent check. Instance members
 * supply the localized form title and description and a command that opens a URL.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// FWUpgradeVM 
    /// </summary>
    public class FWUpgradeVM
    {
        /// <summary>
        /// The localized literals.
        /// </summary>
        private ILiteralStringLocator locator = ServiceLocator.GetService<ILiteralStringLocator>();
        /// <summary>
        /// printer Model To Display
        /// </summary>
        public static string ModelNameToDisplay { get; private set; }
        /// <summary>
        /// printer Model Tag To Display
        /// </summary>
        public static string ModelTagToDisplay { get; private set; }
        /// <summary>
        /// The localized title.
        /// </summary>
        private string title;

        /// <summary>
        /// The localized description.
        /// </summary>
        private string description;

        /// <summary>
        /// The command for navigation.
        /// </summary>
        private RelayCommand openNavigationCommand;

        /// <summary>
        /// printer List: display in the UX
        /// </summary>
        private static ObservableCollection<string> printerList = new ObservableCollection<string>();

        /// <summary>
        /// Holds the matched model tags joined by "/", such as "T120/Z6", built up by
        /// UpdatePrinterModels; the public setter lets callers reset it.
        /// </summary>
        public static string PrinterListToDisplay { get; set; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title>.</value>
        public string FormTitle
        {
            get
            {
                // Resolved lazily, so the localized title is looked up once per instance and then
                // cached.
                if (title == null)
                {
                    this.title = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litTitleFwUpgrade", this.locator, false);
                }

                return title;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string FormDescription
        {
            get
            {
                // Cached the same way as the title, so the lookup runs once per instance.
                if (this.description == null)
                {
                    this.description = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litDescriptionGenericFwUpgrade", this.locator, false);
                }

                return this.description;
            }
        }

        /// <summary>
        /// Gets the Printer Model List.
        /// </summary>
        /// <value>The Printer Model List.</value>
        public static ObservableCollection<string> PrinterList
        {
            get
            {
                // A single static collection shared by every instance; this class only adds
                // entries to it and never removes them.
                return printerList;
            }
        }

        /// <summary>
        /// Gets the open navigation command.
        /// </summary>
        /// <value>The open navigation command.</value>
        public ICommand OpenNavigationCommand
        {
            get
            {
                // The command is created on first access and reused afterwards, so bindings always
                // get the same instance.
                if (openNavigationCommand == null)
                {
                    openNavigationCommand = new RelayCommand(
                       param =>
                       {
                           // The command parameter is passed through unchanged, so a non-string
                           // parameter makes FWUpgradeNavigation throw.
                           FWUpgradeNavigation(param);
                       });
                }

                return openNavigationCommand;
            }
        }

        /// <summary>
        /// FWUpgrade Navigation
        /// </summary>
        /// <param name="url">url</param>
        public static void FWUpgradeNavigation(object url)
        {
            // `is string` is false for null, so both null and any non-string argument throw
            // InvalidCastException.
            if (!(url is string))
            {
                throw new InvalidCastException("Conversion source type: string");
            }
            OpenNavigationCommand openNavigation = new Axl.Utils.OpenNavigationCommand();
            openNavigation.DoDisplayUrl(url);      
        }

        /// <summary>
        /// Check if the printer needs to upgrade FW
        /// </summary>
        /// <param name="printer">printer</param>
        /// <returns></returns>
        public static bool IsFWUpgradeNeeded(DevicePrinter printer)
        {
            bool fwUpgradeNeeded = false;
            if (printer != null)
            {
                // The && short-circuits, so CheckFWVersion runs only when the model matches.
                // Because the model check runs first, ModelTagToDisplay is already updated even if
                // the firmware check then fails.
                fwUpgradeNeeded = CheckPrinterModel(printer.Model) && CheckFWVersion(printer.FWVersion);
                // This overload stores the driver name for display, not the model string that was
                // matched.
                if (fwUpgradeNeeded)
                {
                    //save printer model name: driver name to display
                    ModelNameToDisplay = printer.DriverName;
                }
            }

            return fwUpgradeNeeded;
        }

        /// <summary>
        /// check if the printer needs to upgrade FW: for Firewall Notification
        /// </summary>
        /// <param name="printerModel">printerModel</param>
        /// <param name="printerSerialNumber">printerSerialNumber</param>
        /// <param name="printerFW">printerFW</param>
        /// <returns></returns>
        public static bool IsFWUpgradeNeeded(string printerModel, string printerSerialNumber, string printerFW)
        {
            // The checks run in order (model, firmware, serial number), so the serial number is
            // examined only when the first two pass. On success the raw model string is stored for
            // display.
            bool fwUpgradeNeeded = CheckPrinterModel(printerModel) && CheckFWVersion(printerFW) && CheckSerialNumber(printerSerialNumber);
            if (fwUpgradeNeeded)
            {
                //save printer model name to display
                ModelNameToDisplay = printerModel;
            }
            return fwUpgradeNeeded;
        }


        /// <summary>
        /// check printer the model has fw risk: comparing model name
        /// </summary>
        /// <param name="model">printer model</param>
        /// <returns>true: the printer need to upgrade</returns>
        private static bool CheckPrinterModel(string model)
        {
            bool checkModelRes = false;

            HPDesignjetUtilityLogger.Logger.Debug("FWUpgradeVM ---->CheckPrinterModel: " + model);
            if (!string.IsNullOrEmpty(model))
            {
                // The first matching pattern wins, and matching ignores case. A "$" pattern needs
                // the tag at the end of the model name. A trailing-space pattern needs a space
                // after the tag. "(ps| )" also accepts a "ps" suffix. For example, "Designjet
                // T120" matches "T120$", and "Designjet T795 ePrinter" matches "T795 ".
                if (Regex.IsMatch(model, "T120$", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T120";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T520 ", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T520";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T730$", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T730";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T830 ", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T830";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T790(ps| )", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T790";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T795(ps| )", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T795";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T1300", RegexOptions.IgnoreCase))
                {
                    // This pattern is unanchored, so any model containing "T1300" matches,
                    // including names with a suffix.
                    ModelTagToDisplay = "T1300";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "Z6(dr| )", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "Z6";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "Z9(dr| )", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "Z9";
                    checkModelRes = true;
                }
                //New printers
                else if (Regex.IsMatch(model, "T100 ", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T100";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T125 ", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T125";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T130 ", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T130";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T525 ", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T525";
                    checkModelRes = true;
                }
                else if (Regex.IsMatch(model, "T530 ", RegexOptions.IgnoreCase))
                {
                    ModelTagToDisplay = "T530";
                    checkModelRes = true;
                }
            }

            // Returns false for a null, empty or unmatched model, and in that case
            // ModelTagToDisplay keeps its previous value.
            return checkModelRes;
        }
        

        /// <summary>
        /// check printer the serial number is in the range
        /// </summary>
        /// <param name="sn">serial number</param>
        /// <returns>true: the printer need to upgrade</returns>
        private static bool CheckSerialNumber(string sn)
        {      
            // A qualifying serial number starts with "CN" plus three word characters and ends with
            // "M" plus three word characters. The characters between these two parts are what get
            // tested.
            string regexForStart = @"^CN\w{3}";
            string regexForEnd = @"M\w{3}$";
            bool checkSNRes = false;
            HPDesignjetUtilityLogger.Logger.Debug("FWUpgradeVM ---->CheckSerialNumber: " + sn);
            if (!string.IsNullOrEmpty(sn) && Regex.IsMatch(sn, regexForStart, RegexOptions.IgnoreCase) && Regex.IsMatch(sn, regexForEnd, RegexOptions.IgnoreCase))
            {
                //split xxxyyyM, get yyy
                string[] strs = Regex.Split(sn, regexForStart, RegexOptions.IgnoreCase);
                // The start pattern is anchored, so strs[0] is empty and strs[1] is the rest of
                // the string. Splitting that on the end pattern leaves the middle in strs1[0]. For
                // example, "CN123A9M456" gives "45A9M456" and then "45A9". "CN123M456" gives
                // "M456" and then an empty middle, which fails the test below.
                string[] strs1 = Regex.Split(strs[1], regexForEnd, RegexOptions.IgnoreCase);
                string midStr = strs1[0];
                // True when the middle contains a 9 or any letter; with IgnoreCase, [A-Z] also
                // accepts lowercase letters.
                checkSNRes = Regex.IsMatch(midStr, @"9|[A-Z]", RegexOptions.IgnoreCase);
            }
            return checkSNRes;
        }

        /// <summary>
        /// check printer the FW is in the range
        /// </summary>
        /// <param name="fw">printerFW</param>
        /// <returns>true: the printer need to upgrade</returns>
        private static bool CheckFWVersion(string fw)
        {
            bool checkFWRes = false;
            HPDesignjetUtilityLogger.Logger.Debug("FWUpgradeVM ---->CheckFWVersion: " + fw);
            if (!string.IsNullOrEmpty(fw))
            {
                // Five firmware families are tried in this order, and only the first one that
                // matches decides the result. A string that matches none of them returns false.
                string regexAPP = @"^A(X|P)P.+\d{4}[A-Z]{2}$";
                string regexCandel = @"^CANDEL.+\.\d{4}[A-Z]";
                string regexIG = @"^IG(_\d{2}).+";
                string regexJGR69 = @"^JGR(6|9)_\d{2}";
                string regexCXP = @"^C(X|P)P.+\d{4}[A-Z]{2}$";
                if (Regex.IsMatch(fw, regexAPP, RegexOptions.IgnoreCase))
                {
                    string versionRegex = @"\d{4}[A-Z]{2}$";
                    // The tail pattern is the same one regexAPP ends with, so the match is
                    // guaranteed. Its first four digits are compared, for example "...2014AB"
                    // gives 2014 < 2015, which is true.
                    checkFWRes = Convert.ToInt32(Regex.Match(fw, versionRegex, RegexOptions.IgnoreCase).ToString().Substring(0, 4), CultureInfo.InvariantCulture) < 2015;
                }
                else if (Regex.IsMatch(fw, regexCandel, RegexOptions.IgnoreCase))
                {
                    // The part of the match after the first '.' starts with the four digits. For
                    // example, "CANDEL_X.2015AB" matches "CANDEL_X.2015A", the split yields
                    // "2015A", and 2015 < 2016 is false.
                    checkFWRes = Convert.ToInt32(Regex.Match(fw, regexCandel, RegexOptions.IgnoreCase).ToString().Split(new char[] { '.' })[1].Substring(0, 4), CultureInfo.InvariantCulture) < 2016;
                }
                else if (Regex.IsMatch(fw, regexIG, RegexOptions.IgnoreCase))
                {
                    string version = Regex.Match(fw, regexIG, RegexOptions.IgnoreCase).ToString();
                    // Expects at least two numeric fields separated by underscores.
                    // Convert.ToInt32 throws FormatException on a non-numeric field, and a missing
                    // second underscore throws IndexOutOfRangeException. For example, "IG_11_03_X"
                    // gives 11 and 3.
                    int firstValue = Convert.ToInt32(version.Split(new char[] { '_' })[1],CultureInfo.InvariantCulture);
                    int secondValue = Convert.ToInt32(version.Split(new char[] { '_' })[2], CultureInfo.InvariantCulture);
                    // True when the first field is below 12, or when it is exactly 12 and the
                    // second field is below 1. So "IG_12_00" needs an upgrade and "IG_12_01" does
                    // not.
                    checkFWRes = (firstValue < 12) || ((firstValue <= 12) && secondValue < 1);
                }
                else if (Regex.IsMatch(fw, regexJGR69, RegexOptions.IgnoreCase))
                {
                    // The match covers only "JGR6_" or "JGR9_" plus two digits, so field [1] is
                    // exactly those digits. For example, "JGR9_05" gives 5 < 6, which is true.
                    checkFWRes = Convert.ToInt32(Regex.Match(fw, regexJGR69, RegexOptions.IgnoreCase).ToString().Split(new char[] { '_' })[1], CultureInfo.InvariantCulture) < 6;
                }
                else if (Regex.IsMatch(fw, regexCXP, RegexOptions.IgnoreCase))
                {
                    string versionRegex = @"\d{4}[A-Z]{2}$";                    
                    // Same extraction as the APP/AXP branch but with a lower threshold. For
                    // example, "...2013AB" gives 2013 < 2013, which is false.
                    checkFWRes = Convert.ToInt32(Regex.Match(fw, versionRegex, RegexOptions.IgnoreCase).ToString().Substring(0, 4), CultureInfo.InvariantCulture) < 2013;
                }
            }

            // False for null or empty input and for firmware that matches no family.
            return checkFWRes;
        }
        
        /// <summary>
        /// To get the printer models list
        /// </summary>
        public static void UpdatePrinterModels()
        {
            // Adds each non-empty model name once; Contains does an exact string comparison
            // against the existing entries.
            if (!string.IsNullOrEmpty(ModelNameToDisplay) && !printerList.Contains(ModelNameToDisplay))
            {
                printerList.Add(ModelNameToDisplay);
            }

            // The first tag starts the string and later tags are appended with "/". For example,
            // T120 and then Z6 give "T120/Z6". Contains is a substring test, so a tag that already
            // appears inside a longer tag (T130 inside T1300) is not appended again.
            if(string.IsNullOrEmpty(PrinterListToDisplay))
            {
                PrinterListToDisplay = ModelTagToDisplay;
            }
            else if (!PrinterListToDisplay.Contains(ModelTagToDisplay))
            {
                PrinterListToDisplay = PrinterListToDisplay + "/" + ModelTagToDisplay;
            }
        }

    }
    

}
