using IXVEVO.ProactiveServices.Ccl;

namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// The normalized form of a device model: solutions, cache files and prescriptions are kept
    /// under it. A missing model (or "NONE") stands for the general solutions.
    /// </summary>
    public class NormalizedDeviceModel
    {
        internal const string GeneralModelConstant = "general";

        private string deviceModel;

        /// <summary>Normalizes a model name.</summary>
        public NormalizedDeviceModel(string deviceModel)
        {
            this.deviceModel = string.IsNullOrEmpty(deviceModel) || deviceModel == "NONE"
                ? GeneralModelConstant
                : MiscellaneousFunctions.NormalizePrinterModel(deviceModel);
        }

        /// <summary>
        /// Normalizes the model of a device; with <paramref name="emptyWhenUnknown"/> a missing
        /// device or model gives an empty model instead of the general one.
        /// </summary>
        public NormalizedDeviceModel(Device device, bool emptyWhenUnknown)
            : this(device == null ? null : device.DeviceModel)
        {
            if (emptyWhenUnknown && (device == null || string.IsNullOrEmpty(device.DeviceModel)))
            {
                this.deviceModel = string.Empty;
            }
        }

        /// <summary>The normalized model.</summary>
        public string DeviceModel
        {
            get { return deviceModel; }
        }
    }
}
