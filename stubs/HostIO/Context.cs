// Stand-in for the outside HostIO library: the context that reads a printer's state. It asks the
// printer over HTTP (port 80, or the port the address name gives as "host:port") for its LEDM
// documents under /DevMgmt/ and fills the data types from them, whatever the capability mode
// (SNMP and the SDK are not spoken by this stand-in).
namespace Com.Hp.Evraria.Lfp.HostIO
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>A connection to one printer address in one capability mode.</summary>
    public class Context
    {
        private static readonly string[] Modes = { "LEDMCapPrinter", "XDMCapPrinter", "SNMPCapPrinter", "SdkCapPrinter" };

        private static readonly Dictionary<string, PrinterStatusState> StatusCategories = new Dictionary<string, PrinterStatusState>(StringComparer.OrdinalIgnoreCase)
        {
            { "processing", PrinterStatusState.Running },
            { "initializing", PrinterStatusState.Processing },
            { "inPowerSave", PrinterStatusState.PowerSave },
            { "closeDoorOrCover", PrinterStatusState.DoorOpen },
            { "scannerAdfDoorOpen", PrinterStatusState.DoorOpen },
            { "upgrading", PrinterStatusState.UpgradingFirmware },
            { "cancelJob", PrinterStatusState.Canceling },
            { "paused", PrinterStatusState.ActivityStopped },
            { "jobFinished", PrinterStatusState.ActivityFinished },
            { "maintenanceInProgress", PrinterStatusState.Maintenance },
            { "mediaDryTimeWait", PrinterStatusState.ActivityStarted },
            { "scanProcessing", PrinterStatusState.ScannerProcessing }
        };

        private static readonly Dictionary<string, PrinterAlertSeverity> Severities = new Dictionary<string, PrinterAlertSeverity>(StringComparer.OrdinalIgnoreCase)
        {
            { "Error", PrinterAlertSeverity.Error },
            { "StrictWarning", PrinterAlertSeverity.Warning },
            { "Warning", PrinterAlertSeverity.Warning },
            { "Critical", PrinterAlertSeverity.Critical },
            { "Fatal", PrinterAlertSeverity.Fatal }
        };

        private static readonly Dictionary<string, SuppliesColors> LabelColors = new Dictionary<string, SuppliesColors>(StringComparer.OrdinalIgnoreCase)
        {
            { "C", SuppliesColors.Cyan }, { "M", SuppliesColors.Magenta }, { "Y", SuppliesColors.Yellow }, { "K", SuppliesColors.Black },
            { "R", SuppliesColors.Red }, { "G", SuppliesColors.Gray }, { "B", SuppliesColors.Blue }, { "LC", SuppliesColors.LightCyan },
            { "LM", SuppliesColors.LightMagenta }, { "LG", SuppliesColors.LightGray }, { "PK", SuppliesColors.PhotoBlack },
            { "MK", SuppliesColors.MatteBlack }, { "DG", SuppliesColors.DarkGray }, { "GE", SuppliesColors.GlossEnhancer }
        };

        private readonly Address address;
        private readonly string mode;
        private long timeout = 30000000;

        public Context(Address address, string mode)
        {
            this.address = address;
            this.mode = mode;
        }

        /// <summary>Tells whether the context can be used: an address with a name and a known capability mode.</summary>
        public bool Validate()
        {
            return this.address != null && !string.IsNullOrEmpty(this.address.Name) && Modes.Contains(this.mode);
        }

        /// <summary>Sets the time each request may take, in microseconds.</summary>
        public void SetTimeout(long timeout)
        {
            this.timeout = timeout;
        }

        /// <summary>Reads the status entries of /DevMgmt/ProductStatusDyn.xml; null if it cannot be read.</summary>
        public ICollection<PrinterStatus> GetPrinterStatus()
        {
            XDocument doc = this.Get("/DevMgmt/ProductStatusDyn.xml");
            if (doc == null)
            {
                return null;
            }

            Collection<PrinterStatus> result = new Collection<PrinterStatus>();
            foreach (XElement status in Children(doc.Root, "Status"))
            {
                string category = Text(status, "StatusCategory");
                if (category == null)
                {
                    continue;
                }

                PrinterStatusState state;
                if (!StatusCategories.TryGetValue(category, out state) && !TryParseName(category, out state))
                {
                    state = PrinterStatusState.Unknown;
                }

                result.Add(new PrinterStatus { State = state, Category = category, Text = Text(status, "StringId") ?? string.Empty, Description = Text(status, "Description") ?? string.Empty });
            }

            return result;
        }

        /// <summary>Reads the alert table of /DevMgmt/ProductStatusDyn.xml; null if it cannot be read.</summary>
        public ICollection<PrinterAlert> GetPrinterAlerts()
        {
            XDocument doc = this.Get("/DevMgmt/ProductStatusDyn.xml");
            if (doc == null)
            {
                return null;
            }

            Collection<PrinterAlert> result = new Collection<PrinterAlert>();
            foreach (XElement alert in Descendants(doc.Root, "AlertTable").SelectMany(t => Children(t, "Alert")))
            {
                string id = Text(alert, "ProductStatusAlertID");
                if (id == null)
                {
                    continue;
                }

                PrinterAlert printerAlert = new PrinterAlert { AlertId = id, Priority = (int)Number(Text(alert, "AlertPriority"), 0), Timestamp = Number(Text(alert, "Timestamp"), -1) };
                PrinterAlertSeverity severity;
                printerAlert.Severity = Severities.TryGetValue(Text(alert, "Severity") ?? string.Empty, out severity) ? severity : PrinterAlertSeverity.Info;
                XElement details = Descendants(alert, "AlertDetails").FirstOrDefault();
                if (details != null)
                {
                    printerAlert.Description.Type = Text(details, "AlertDetailsConsumableTypeEnum") ?? Text(details, "AlertDetailsDoorCoverLocation") ?? Text(details, "AlertDetailsInputBin")
                        ?? Text(details, "AlertDetailsJamLocation") ?? Text(details, "AlertDetailsOutputBin") ?? Text(details, "AlertDetailsCopyJobError");
                    printerAlert.Description.Name = Text(details, "AlertDetailsMarkerColor") ?? Text(details, "AlertDetailsMediaType") ?? Text(details, "AlertDetailsJamClearAccessLocation") ?? Text(details, "AlertDetailsErrorCode");
                    printerAlert.Description.Index = (int)Number(Text(details, "AlertDetailsMarkerLocation"), 0);
                    printerAlert.Description.Details = Text(details, "AlertDetailsMediaSize");
                }

                result.Add(printerAlert);
            }

            return result;
        }

        /// <summary>Reads the product information of /DevMgmt/ProductConfigDyn.xml; null if it cannot be read or names no product.</summary>
        public PrinterInfo GetPrinterInfo()
        {
            XDocument doc = this.Get("/DevMgmt/ProductConfigDyn.xml");
            XElement product = doc == null ? null : Descendants(doc.Root, "ProductInformation").FirstOrDefault() ?? doc.Root;
            if (product == null || Text(product, "MakeAndModel") == null)
            {
                return null;
            }

            return new PrinterInfo
            {
                ProductName = Text(product, "MakeAndModel"),
                ProductNumber = Text(product, "ProductNumber"),
                SerialNumber = Text(product, "SerialNumber"),
                FWVersion = Text(product, "Revision"),
                VendorName = Text(product, "Manufacturer")
            };
        }

        /// <summary>Reads the consumables of /DevMgmt/ConsumableConfigDyn.xml; null if it cannot be read.</summary>
        public InkSystemStatus GetPrinterInkSystemStatus()
        {
            XDocument doc = this.Get("/DevMgmt/ConsumableConfigDyn.xml");
            if (doc == null)
            {
                return null;
            }

            InkSystemStatus result = new InkSystemStatus();
            foreach (XElement info in Children(doc.Root, "ConsumableInfo"))
            {
                string kind = Text(info, "ConsumableTypeEnum") ?? string.Empty;
                string state = Text(info, "ConsumableState") ?? string.Empty;
                int percent = (int)Number(Text(info, "ConsumablePercentageLevelRemaining"), -1);
                int capacity = (int)Number(Text(info, "MaxCapacity"), -1);
                if (capacity > 0 && (Text(info, "Unit") ?? string.Empty).StartsWith("milli", StringComparison.OrdinalIgnoreCase))
                {
                    capacity *= 1000;
                }

                if (string.Equals(kind, "printhead", StringComparison.OrdinalIgnoreCase))
                {
                    Printhead printhead = new Printhead();
                    PrintheadStatus printheadStatus;
                    printhead.Status = TryParseName(state, out printheadStatus) ? printheadStatus : PrintheadStatus.Unknown;
                    FillData(printhead.Data, info, result.Printheads.Count + 1);
                    result.Printheads.Add(printhead);
                    continue;
                }

                CartridgeStatus status;
                status = TryParseName(state, out status) ? status : CartridgeStatus.Unknown;
                CartridgeStatus levelStatus = status & (CartridgeStatus.Low | CartridgeStatus.VeryLow | CartridgeStatus.Empty);
                ConsumableType type;
                type = TryParseName(kind, out type) ? type : ConsumableType.Unknown;
                if (type == ConsumableType.Ink || type == ConsumableType.InkCartridge)
                {
                    Cartridge cartridge = new Cartridge
                    {
                        Status = status,
                        LevelStatus = levelStatus != 0 ? levelStatus : status & CartridgeStatus.Ok,
                        ConsumableType = type,
                        Capacity = capacity,
                        Consumed = percent < 0 || capacity < 0 ? -1 : capacity - (capacity / 100 * percent),
                        isRefilled = (status & (CartridgeStatus.RefilledBlack | CartridgeStatus.RefilledColor)) != 0
                    };
                    FillData(cartridge.Data, info, result.Cartridges.Count + 1);
                    cartridge.Brand = cartridge.Data.Manufacturer;
                    result.Cartridges.Add(cartridge);
                }
                else
                {
                    InkSysKit kit = new InkSysKit { Status = status, LevelStatus = levelStatus != 0 ? levelStatus : status & CartridgeStatus.Ok, ConsumableType = type, Level = percent, Capacity = capacity };
                    FillData(kit.Data, info, result.InkSysKits.Count + 1);
                    result.InkSysKits.Add(kit);
                }
            }

            return result;
        }

        /// <summary>Reads the input trays of /DevMgmt/MediaHandlingDyn.xml; null if it cannot be read.</summary>
        public ICollection<MediaPathStatus> GetPrinterMediaStatus()
        {
            XDocument doc = this.Get("/DevMgmt/MediaHandlingDyn.xml");
            if (doc == null)
            {
                return null;
            }

            Collection<MediaPathStatus> result = new Collection<MediaPathStatus>();
            foreach (XElement tray in Children(doc.Root, "InputTray"))
            {
                string bin = Text(tray, "InputBin") ?? string.Empty;
                MediaPathType type = bin.IndexOf("Roll", StringComparison.OrdinalIgnoreCase) >= 0 ? MediaPathType.Roll
                    : bin.IndexOf("Multisheet", StringComparison.OrdinalIgnoreCase) >= 0 ? MediaPathType.Multisheet
                    : bin.IndexOf("Sheet", StringComparison.OrdinalIgnoreCase) >= 0 ? MediaPathType.Sheet : MediaPathType.Unknown;
                result.Add(new MediaPathStatus
                {
                    Type = type,
                    Status = Flags<MediaPathState>(Text(tray, "State")),
                    MediaId = Text(tray, "MediaType"),
                    MediaName = Text(tray, "MediaName"),
                    MediaWidth = (int)Number(Text(tray, "MediaWidth"), -1)
                });
            }

            return result;
        }

        /// <summary>Reads the output bins of /DevMgmt/MediaHandlingDyn.xml; null if it cannot be read.</summary>
        public ICollection<PrinterOutputBinStatus> GetPrinterOutputBinStatus()
        {
            XDocument doc = this.Get("/DevMgmt/MediaHandlingDyn.xml");
            if (doc == null)
            {
                return null;
            }

            Collection<PrinterOutputBinStatus> result = new Collection<PrinterOutputBinStatus>();
            foreach (XElement bin in Children(doc.Root, "OutputBin"))
            {
                string name = Text(bin, "HPOutputBin");
                if (name == null)
                {
                    continue;
                }

                string kind = name.Split('_')[0];
                PrinterOutputBinType type;
                type = kind.Equals("MediaFolder", StringComparison.OrdinalIgnoreCase) ? PrinterOutputBinType.Folder
                    : TryParseName(kind, out type) ? type : PrinterOutputBinType.Unknown;
                string state = Descendants(bin, "State").Where(s => !s.HasElements).Select(s => s.Value.Trim()).FirstOrDefault() ?? string.Empty;
                result.Add(new PrinterOutputBinStatus { Type = type, TypeDetails = name, State = Flags<PrinterOutputBinState>(state), StateDetails = state });
            }

            return result;
        }

        private static void FillData(ConsumableData data, XElement info, int position)
        {
            string label = Text(info, "ConsumableLabelCode") ?? string.Empty;
            SuppliesColors color;
            if (!LabelColors.TryGetValue(label, out color))
            {
                // A printhead of several inks is labelled with their letters, such as "CMYK".
                foreach (char letter in label)
                {
                    SuppliesColors one;
                    color |= LabelColors.TryGetValue(letter.ToString(), out one) ? one : SuppliesColors.Unknown;
                }
            }

            data.Color = color;
            data.ClassNumber = Text(info, "ConsumableSelectibilityNumber");
            data.PartNumber = Text(info, "ProductNumber");
            data.FamilyName = Text(info, "ConsumableFamilyName");
            data.EndWarrantyDate = Text(info, "ExpirationDate");
            string warranty = Text(info, "WarrantyStatus");
            data.WarrantyStatus = warranty == null ? WarrantyStatus.None
                : warranty.Equals("active", StringComparison.OrdinalIgnoreCase) ? WarrantyStatus.OnWarranty
                : warranty.Equals("expired", StringComparison.OrdinalIgnoreCase) ? WarrantyStatus.NotOnWarranty : WarrantyStatus.Unknown;
            XElement maker = Descendants(info, "Manufacturer").FirstOrDefault();
            string brand = maker != null ? (Text(maker, "Name") ?? maker.Value) : Text(info, "Brand");
            data.Manufacturer = string.Equals(brand, "HP", StringComparison.OrdinalIgnoreCase) ? Manufacturer.Hp : Manufacturer.Unknown;
            data.Station = (int)Number(Text(info, "ConsumableStation"), position);
        }

        private static IEnumerable<XElement> Children(XElement parent, string localName)
        {
            return parent.Elements().Where(e => e.Name.LocalName == localName);
        }

        private static IEnumerable<XElement> Descendants(XElement parent, string localName)
        {
            return parent.Descendants().Where(e => e.Name.LocalName == localName);
        }

        private static string Text(XElement parent, string localName)
        {
            XElement element = Descendants(parent, localName).FirstOrDefault();
            return element == null ? null : element.Value.Trim();
        }

        private static long Number(string text, long missing)
        {
            long value;
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : missing;
        }

        private static bool TryParseName<T>(string name, out T value) where T : struct
        {
            return Enum.TryParse(name, true, out value) && !char.IsDigit(name.TrimStart('-')[0]);
        }

        private static T Flags<T>(string words) where T : struct
        {
            long bits = 0;
            foreach (string word in (words ?? string.Empty).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                T one;
                if (TryParseName(word, out one))
                {
                    bits |= Convert.ToInt64(one, CultureInfo.InvariantCulture);
                }
            }

            return (T)Enum.ToObject(typeof(T), bits);
        }

        private XDocument Get(string path)
        {
            if (!this.Validate())
            {
                return null;
            }

            using (HTTPClient client = new HTTPClient(80))
            {
                client.SetTimeout(this.timeout);
                client.SetConnectionType(this.address.Type);
                string answer = client.SendCommand("GET", this.address.Name, path);
                if (client.LastError != 0 || string.IsNullOrEmpty(answer))
                {
                    return null;
                }

                try
                {
                    XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    using (XmlReader reader = XmlReader.Create(new StringReader(answer), settings))
                    {
                        return XDocument.Load(reader);
                    }
                }
                catch (XmlException ex)
                {
                    Log.Write(LogLevel.Error, "GET " + path + ": not a valid document: " + ex.Message);
                    return null;
                }
            }
        }
    }
}
