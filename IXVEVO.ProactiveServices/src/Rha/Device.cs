namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// A device managed by the hosting application.
    /// </summary>
    public class Device
    {
        /// <summary>Identifier of the device, of the kind given by <see cref="IdType"/>.</summary>
        public string Id { get; set; }

        /// <summary>Kind of identifier held in <see cref="Id"/>.</summary>
        public DeviceIdType IdType { get; set; }

        /// <summary>Model of the device as the hosting application names it.</summary>
        public string DeviceModel { get; set; }

        /// <summary>Name of the device shown to the user.</summary>
        public string FriendlyName { get; set; }

        /// <summary>The model in the normalized form used to select solutions and prescriptions.</summary>
        public string NormalizedDeviceModel
        {
            get { return new NormalizedDeviceModel(DeviceModel).DeviceModel; }
        }
    }
}
