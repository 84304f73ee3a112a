using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// Ink Sys Kit view model
    /// </summary>
    public class InkSysKitVM
    {
        /// <summary>
        /// The ink sys kit model.
        /// </summary>
        private InkSysKit inkSysKit;

        /// <summary>
        /// Initializes a new instance of the <see cref="InkSysKitVM"/> class.
        /// </summary>
        /// <param name="inkSysKit">Ink sys kit</param>
        public InkSysKitVM(InkSysKit inkSysKit)
        {
            // A null kit leaves the field null. Every property checks for null before reading the
            // kit.
            if (inkSysKit != null)
            {
                this.inkSysKit = inkSysKit;
            }
        }

        /// <summary>
        /// Localize InkSysKit ink status
        /// </summary>
        /// <param name="status">Ink status</param>
        /// <param name="locator">localization service</param>
        /// <returns>Notification object</returns>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "In this case the cyclomnatic complexity can not be reduced.")]
        public static Notification LocalizeInkStatus(InkStatus status, ILiteralStringLocator locator)
        {
            // Stays as "-" with Warning when the locator is null, so every status falls back to
            // this result.
            Notification msg = new Notification("-", Severity.Warning);

            if (locator != null)
            {
                switch (status)
                {
                    case InkStatus.Working:
                    case InkStatus.NewGenuineHP:
                    case InkStatus.Used:
                        msg = new Notification(locator.GetStringNames("litOkAllRight"), Severity.Ok);
                        break;

                    case InkStatus.IncompatibleConsumable:
                    case InkStatus.IncorrectConsumable:
                        msg = new Notification(locator.GetStringNames("litStatusSuppliesIncompatible"), Severity.Error);
                        break;

                    case InkStatus.MisInstalled:
                    case InkStatus.InvalidStatus:
                    case InkStatus.Error:
                    case InkStatus.PendingReplace:
                    case InkStatus.PendingReseat:
                        msg = new Notification(locator.GetStringNames("litError"), Severity.Error);
                        break;

                    case InkStatus.InWrongSlot:
                        msg = new Notification(locator.GetStringNames("litStatusSuppliesWrongSlot"), Severity.Error);
                        break;

                    case InkStatus.NotPresent:
                        msg = new Notification(locator.GetStringNames("litStatusSuppliesMissing"), Severity.Error);
                        break;

                    case InkStatus.NonHP:
                        msg = new Notification(locator.GetStringNames("litNonHP"), Severity.Warning);
                        break;

                    case InkStatus.RefilledBlack:
                    case InkStatus.RefilledColor:
                    case InkStatus.CounterfeitBlack:
                    case InkStatus.CounterfeitColor:
                    case InkStatus.Refilled:
                        msg = new Notification(locator.GetStringNames("litAltered"), Severity.Warning);
                        break;

                    // Shows the same incompatible text as IncompatibleConsumable, still with Error
                    // severity.
                    case InkStatus.SafeStopMode:
                        msg = new Notification(locator.GetStringNames("litStatusSuppliesIncompatible"), Severity.Error);
                        break;

                    case InkStatus.EmptyToStartUp:
                        msg = new Notification(locator.GetStringNames("litStatusSuppliesOutOfInk"), Severity.Error);
                        break;

                    // Low, very low, start-up low and almost full all share one low-ink message as
                    // a Warning.
                    case InkStatus.VeryLowLevel:
                    case InkStatus.LowLevel:
                    case InkStatus.InkLowToStartUp:
                    case InkStatus.AlmostFull:
                        msg = new Notification(locator.GetStringNames("litStatusSuppliesLowInkSistKit"), Severity.Warning);
                        break;

                    // For this kind of part, a full state is an Error rather than OK.
                    case InkStatus.Full:
                        msg = new Notification(locator.GetStringNames("litFull"), Severity.Error);
                        break;

                    case InkStatus.Expired:
                        msg = new Notification(locator.GetStringNames("litStatusSuppliesExpired"), Severity.Warning);
                        break;

                    default:
                        msg = new Notification("-", Severity.Warning);
                        break;
                }
            }

            return msg;
        }

        /// <summary>
        /// Gets a value indicating whether this object is non-HP ink. The inkSysKit has been installed. But it is not an orign HP ink.
        /// </summary>
        /// <value>True if the ink is not HP</value>
        public bool IsNonHPInk
        {
            get
            {
                bool isNonHP = false;

                InkStatus status = inkSysKit != null ? inkSysKit.Status : InkStatus.Unknown;
                if (status == InkStatus.NonHP)
                {
                    isNonHP = true;
                }
                else
                {
                    isNonHP = false;
                }

                return isNonHP;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is altered HP ink. The inkSysKit has been installed. But it is not an origin HP ink.
        /// </summary>
        /// <value>True if the ink is REFILLED or COUNTERFEIT</value>
        public bool IsAlteredHPInk
        {
            get
            {
                bool isNonHP = false;

                InkStatus status = inkSysKit != null ? inkSysKit.Status : InkStatus.Unknown;
                if ((status == InkStatus.RefilledBlack) || (status == InkStatus.RefilledColor) || (status == InkStatus.CounterfeitBlack) || (status == InkStatus.CounterfeitColor) || (status == InkStatus.Refilled))
                {
                    isNonHP = true;
                }
                else
                {
                    isNonHP = false;
                }

                return isNonHP;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is in safe stop mode.
        /// </summary>
        /// <value>True if the ink is in safe stop mode</value>
        public bool IsSafeStopModeHPInk
        {
            get
            {
                bool isSafeStopMode = false;
                InkStatus status = inkSysKit != null ? inkSysKit.Status : InkStatus.Unknown;

                if (status == InkStatus.SafeStopMode)
                {
                    isSafeStopMode = true;
                }
                else
                {
                    isSafeStopMode = false;
                }

                return isSafeStopMode;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is non-HP ink installed. The inkSysKit has been installed. But it is not an origin HP ink.
        /// </summary>
        /// <value>True if the ink is installed</value>
        public bool NonHPInkInstalled
        {
            get
            {
                bool isNonHP = false;

                // True for any of the three cases: non-HP, refilled or counterfeit, or safe stop
                // mode.
                if (IsNonHPInk || IsAlteredHPInk || IsSafeStopModeHPInk)
                {
                    isNonHP = true;
                }

                return isNonHP;
            }
        }

        /// <summary>
        /// Gets the name of the ink sys kit
        /// </summary>   
        public string Label
        {
            get
            {
                string Label = "-";

                if (inkSysKit != null)
                {
                    SupplyType inkType = inkSysKit.InkType;
                    // SupplyType is tested as bit flags. The checks run in order, so a value
                    // holding several flags takes the first label that matches. Unmatched types
                    // stay "-".
                    if ((inkType & SupplyType.Cleaner) != 0 || (inkType & SupplyType.MaintenanceCartridge) != 0)
                    {
                        Label = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litMaintenanceCartridgeLowerCase");
                    }
                    else if ((inkType & SupplyType.InkCollectionUnit) != 0)
                    {
                        Label = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litCleaningContainer");
                    }
                    else if ((inkType & SupplyType.AirflowKit) != 0)
                    {
                        Label = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAirflowControlFilterReplacementKit");
                    }
                }

                return Label;
            }
        }

        /// <summary>
        /// Gets the name of the ink sys kit to return the base type
        /// Will be cleaner, maintenanceCartridge, inkCollectionUnit or airflowKit
        /// </summary> 
        public SupplyType InkType
        {
            get
            {
                SupplyType inkType = SupplyType.Unknown;

                if (inkSysKit != null)
                {
                    inkType = inkSysKit.InkType;
                }

                return inkType;
            }
        }

        /// <summary>
        /// Gets the name of the ink sys kit
        /// </summary>        
        public string Name
        {
            get
            {
                string Name = "-";

                switch (inkSysKit != null ? inkSysKit.Manufacturer : default(ManufacturerType))
                {
                    case ManufacturerType.Hp:
                        Name = "HP";
                        break;
                    default:
                        Name = "-";
                        break;
                }

                return Name;
            }
        }

        /// <summary>
        /// Gets the ink sys kit status
        /// </summary>        
        public Notification Status
        {
            get
            {
                InkStatus status = InkStatus.Unknown;

                if (inkSysKit != null)
                {
                    // Level warnings can override a healthy status, as HighestInkSysKitStatus
                    // describes.
                    status = HighestInkSysKitStatus(inkSysKit);
                }

                return LocalizeInkStatus(status, ServiceLocator.GetService<ILiteralStringLocator>());
            }
        }

        /// <summary>
        /// Gets the ink sys kit level
        /// </summary>        
        public string Level
        {
            get
            {
                string Level = "-";

                // A level of -1 means there is no reading, and "-" is shown. A missing part also
                // shows "-" whatever its level.
                if (inkSysKit != null && (inkSysKit.Status != InkStatus.NotPresent) && (inkSysKit.Level != -1))
                {
                    Level = inkSysKit.Level + "%";
                }

                return Level;
            }
        }

        /// <summary>
        /// Gets the ink sys kit product number
        /// </summary>        
        public string ProductNumber
        {
            get
            {
                string ProductNum = "-";

                if (inkSysKit != null && !String.IsNullOrEmpty(inkSysKit.ProductNumber))
                {
                    ProductNum = inkSysKit.ProductNumber;
                }

                return ProductNum;
            }
        }

        /// <summary>
        /// Gets the ink sys kit max capacity in ml
        /// </summary>        
        public string MaxCapacity
        {
            get
            {
                string MaxCap = "-";

                // Negative capacities and missing parts show "-".
                if (inkSysKit != null && (inkSysKit.MaxCapacity >= 0) && (inkSysKit.Status != InkStatus.NotPresent))
                {
                    // The unit string is matched exactly, so only the listed spellings convert.
                    // Any other unit prints the raw number with no suffix.
                    switch (inkSysKit.UnitCapacity)
                    {
                        case "tenthsOfMilliliters":                           
                            // Tenths are divided by 10, so 3750 becomes 375 ml. Rounding applies
                            // only if MaxCapacity is not an integer type.
                            MaxCap = Math.Round(inkSysKit.MaxCapacity / 10) + " " + ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litMilliliters");                         // The ink capacity comes in tenthsOfMilliliters
                            break;
                        case "Milliliters":
                        case "milliliters":
                        case "cc":
                            MaxCap = inkSysKit.MaxCapacity + " " + ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litMilliliters");                       // The ink capacity comes in ml
                            break;
                        case "pl":
                            // Divides by 1e9, so 775000000000 becomes 775 ml.
                            MaxCap = Math.Round(inkSysKit.MaxCapacity / 1000000000) + " " + ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litMilliliters");       // The ink capacity comes in pl
                            break;
                        default:
                            MaxCap = inkSysKit.MaxCapacity.ToString(CultureInfo.InvariantCulture);
                            break;
                    }
                }

                return MaxCap;
            }
        }

        /// <summary>
        /// Gets the status with a higher priority
        /// </summary>
        /// <param name="inkSysKit">Ink sys kit</param>
        /// <returns>The status</returns>
        private static InkStatus HighestInkSysKitStatus(InkSysKit inkSysKit)
        {
            InkStatus status = InkStatus.Unknown;

            if (inkSysKit != null)
            {
                // A good status (Working, NewGenuineHP or Used) combined with a low or very low
                // level reports the level status instead, so the warning is shown. Every other
                // status is reported as is.
                if ((inkSysKit.Status == InkStatus.Working || inkSysKit.Status == InkStatus.NewGenuineHP || inkSysKit.Status == InkStatus.Used) && (inkSysKit.LevelStatus == InkStatus.LowLevel || inkSysKit.LevelStatus == InkStatus.VeryLowLevel))
                {
                    status = inkSysKit.LevelStatus;
                }
                else
                {
                    status = inkSysKit.Status;
                }
            }           

            return status;
        }        
    }
}
