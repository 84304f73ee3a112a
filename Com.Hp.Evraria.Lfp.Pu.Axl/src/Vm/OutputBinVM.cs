/*
 * Wraps one printer output bin status and the UI configuration and turns them into display strings
 * for a supplies view through the IPaperSourceVM members. The two static localizers map enum
 * values to string keys looked up through an ILiteralStringLocator, and the Source and Status
 * getters fetch that locator from the ServiceLocator on every read. Source and OutputBinTypeValue
 * apply the same remapping: a Stacker or HighCapacityStacker is shown as its top or rear variant
 * when the matching SuppliesView flag is set. StatusPathImage and OutputDestinationStatus sort the
 * bin status into the same three tiers, one as a colour and one as a severity name.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Vm
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;

    /// <summary>
    /// View model for output bin.
    /// </summary>
    public class OutputBinVM : IPaperSourceVM
    {       
        /// <summary>
        /// The output bin status.
        /// </summary>
        private PrinterOutputBinStatus outputBin;

        /// <summary>
        /// The UI configuration.
        /// </summary>
        private UIConfiguration uiConfiguration;

        /// <summary>
        /// Initializes a new instance of the OutputBinVM class.
        /// </summary>
        /// <param name="outputBin">The output bin.</param>
        /// <param name="uiConfiguration">Specifies the UI configuration, such as constrained mode.</param>
        public OutputBinVM(Model.PrinterOutputBinStatus outputBin, UIConfiguration uiConfiguration)
        {
            // Both references are stored as given and read by the getters on each access; nothing
            // is cached, so the displayed strings follow the state of these objects at read time.
            this.outputBin = outputBin;
            this.uiConfiguration = uiConfiguration;
        }

        /// <summary>
        /// Gets the localized source name.
        /// </summary>
        /// <param name="type">The output bin type.</param>
        /// <param name="locator">The string locator.</param>
        /// <returns>Localized output bin Type.</returns>
        public static string LocalizeOutputBinType(OutputBinType type, ILiteralStringLocator locator)
        {
            // There are two fallback results: an empty string when no locator is given, and "-"
            // when a locator exists but the type has no case, for example OutputBinType.Unknown.
            string result = string.Empty;
            if (locator != null)
            {
                // Each listed type maps to a fixed string key. The locator turns that key into the
                // text shown, so adding a new bin type needs both a case here and a matching key
                // in the locator.
                switch (type)
                {
                    case OutputBinType.Stacker:
                        result = locator.GetStringNames("litStacker");
                        break;
                    case OutputBinType.TopStacker:
                        result = locator.GetStringNames("litTopStacker");
                    break;
                    case OutputBinType.HighCapacityStacker:
                        result = locator.GetStringNames("litHighCapacityStacker");
                    break;
                    case OutputBinType.RearStacker:
                        result = locator.GetStringNames("litRearStacker");
                        break;
                    case OutputBinType.Basket:
                        result = locator.GetStringNames("litBasket");
                        break;
                    case OutputBinType.Folder:
                        result = locator.GetStringNames("litFolder");
                        break;

                    case OutputBinType.TakeUpReel:
                        result = locator.GetStringNames("litTakeUpReel");
                        break;
                    case OutputBinType.GenericAccessory:
                        result = locator.GetStringNames("litGenericAccessory"); 
                        break;
                    // Any type without a case lands here, including Unknown and any value not
                    // named in the enum.
                    default:
                        result = "-";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Localizes the given output bin status.
        /// </summary>
        /// <param name="status">The output bin status.</param>
        /// <param name="locator">The string locator to be used for the result status.</param>
        /// <returns>Localized status.</returns>
        public static string LocalizeOutputBinStatus(OutputBinStatus status, ILiteralStringLocator locator)
        {
            // Follows the same pattern as LocalizeOutputBinType: an empty string without a
            // locator, a looked-up key for known statuses and "-" for the rest.
            string result = string.Empty;
            if (locator != null)
            {
                switch (status)
                {
                    case OutputBinStatus.Ready:
                        result = locator.GetStringNames("litReady");
                        break;
                    case OutputBinStatus.Error:
                        result = locator.GetStringNames("litError");
                        break;
                    case OutputBinStatus.Attended:
                        // An Attended bin is labelled with the "litManual" key, not a key named
                        // after the status itself.
                        result = locator.GetStringNames("litManual");
                        break;
                    case OutputBinStatus.PaperDetached:
                        result = locator.GetStringNames("litPaperDetached");
                        break;
                    case OutputBinStatus.Full:
                        result = locator.GetStringNames("litFull");
                        break;
                    case OutputBinStatus.Open:
                        result = locator.GetStringNames("litOpen");
                        break;
                    default:
                        result = "-";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets source of the output bin.
        /// </summary>
        public string Source
        {
            get { 
                // Only Stacker and HighCapacityStacker are remapped. For example, a Stacker with
                // OutputBinSupportTopStackerType true becomes TopStacker and is looked up as
                // "litTopStacker"; with the flag false it stays "litStacker". All other types pass
                // through unchanged.
                var type = OutputBinType.Unknown;
                switch (this.outputBin.TypeOutputBin)
                {
                    case OutputBinType.Stacker:
                        type = this.uiConfiguration.SuppliesView.OutputBinSupportTopStackerType ? OutputBinType.TopStacker : OutputBinType.Stacker;
                        break;
                    case OutputBinType.HighCapacityStacker:
                        type = this.uiConfiguration.SuppliesView.OutputBinSupportRearStackerType ? OutputBinType.RearStacker : OutputBinType.HighCapacityStacker;
                        break;
                    default:
                        type = this.outputBin.TypeOutputBin;
                        break;
                }

                // The locator is resolved at each read. If the ServiceLocator yields null,
                // LocalizeOutputBinType returns an empty string rather than "-".
                return OutputBinVM.LocalizeOutputBinType(type, ServiceLocator.GetService<ILiteralStringLocator>()); 
            }
        }

        /// <summary>
        /// Gets status of the output bin.
        /// </summary>
        public string Status
        {
            // Unlike Source, the status is passed straight through with no configuration-dependent
            // remapping.
            get { return OutputBinVM.LocalizeOutputBinStatus(this.outputBin.Status, ServiceLocator.GetService<ILiteralStringLocator>()); }
        }
        
        /// <summary>
        /// Gets paper type of the output bin.
        /// </summary>
        public string PaperType
        {
            // An output bin has no paper type or width, so this property and Width return a fixed
            // dash to fill the IPaperSourceVM columns.
            get { return "-"; }
        }
        
        /// <summary>
        ///  Gets width of the output bin.
        /// </summary>
        public string Width
        {
            get { return "-"; }
        }

        /// <summary>
        /// Gets image path.
        /// </summary>
        public string SourcePathImage
        {
            get
            {
                // Only a plain Stacker gets an icon path. Basket, Folder and every other type
                // return an empty string, and the remapped top or rear variants are not considered
                // here.
                string sourcePathImage = string.Empty;
                switch (this.outputBin.TypeOutputBin)
                {
                    case OutputBinType.Stacker:
                        sourcePathImage = "/Resources/pics/Supplies Tab/stacker_inlineicon.png";
                        break;
                    case OutputBinType.Basket:
                        break;
                    case OutputBinType.Folder:
                        break;
                }

                return sourcePathImage;
            }
        }

        /// <summary>
        /// Gets OutputBinType.
        /// </summary>
        public OutputDestinationType OutputBinTypeValue
        {
            get
            {
                // This getter checks for a null outputBin and returns
                // OutputDestinationType.Unknown in that case. The stacker remapping mirrors the
                // one in Source.
                var type = OutputDestinationType.Unknown;
                if (this.outputBin != null)
                {
                    switch (this.outputBin.TypeOutputBin)
                    {
                        case OutputBinType.Stacker:
                            type = this.uiConfiguration.SuppliesView.OutputBinSupportTopStackerType ? OutputDestinationType.TopStacker : OutputDestinationType.Stacker;
                            break;
                        case OutputBinType.HighCapacityStacker:
                            type = this.uiConfiguration.SuppliesView.OutputBinSupportRearStackerType ? OutputDestinationType.RearStacker : OutputDestinationType.HighCapacityStacker;
                            break;
                        default:
                            // The cast keeps the underlying integer value. It yields the
                            // same-named OutputDestinationType member only while both enums number
                            // their shared members identically.
                            type = (OutputDestinationType)this.outputBin.TypeOutputBin;
                            break;
                    }
                }

                return type;
            }
        }

        /// <summary>
        /// Gets status path image for the output bin.
        /// </summary>
        public string StatusPathImage
        {
            get
            {
                // The result is a hex colour string, not a file path: green for Ready, yellow for
                // Attended and PaperDetached, and red-orange for Error, Full and Open. Any other
                // status returns an empty string.
                string imageReference = string.Empty;
                switch (this.outputBin.Status)
                {
                    case Model.OutputBinStatus.Ready:
                        imageReference = "#45CF31";
                        break;
                    case Model.OutputBinStatus.Attended:
                    case Model.OutputBinStatus.PaperDetached:
                        imageReference = "#FFF600";
                        break;
                    case Model.OutputBinStatus.Error:
                    case Model.OutputBinStatus.Full:
                    case Model.OutputBinStatus.Open:
                        imageReference = "#D5410B";
                        break;
                }

                return imageReference;
            }
        }

        /// <summary>
        /// Gets the name of output destination status based on Output Bin Status.
        /// </summary>
        public string OutputDestinationStatus
        {
            get
            {
                // The tiers match StatusPathImage: Ready gives "Ok", Attended and PaperDetached
                // give "Warning", and Error, Full and Open give "Error", each being the Severity
                // member name from ToString. Statuses outside these cases return an empty string.
                string outputDestinationStatus = string.Empty;
                switch (this.outputBin.Status)
                {
                    case Model.OutputBinStatus.Ready:
                        outputDestinationStatus = Severity.Ok.ToString();
                        break;
                    case Model.OutputBinStatus.Attended:
                    case Model.OutputBinStatus.PaperDetached:
                        outputDestinationStatus = Severity.Warning.ToString();
                        break;
                    case Model.OutputBinStatus.Error:
                    case Model.OutputBinStatus.Full:
                    case Model.OutputBinStatus.Open:
                        outputDestinationStatus = Severity.Error.ToString();
                        break;
                }

                return outputDestinationStatus;
            }
        }
    }
}
