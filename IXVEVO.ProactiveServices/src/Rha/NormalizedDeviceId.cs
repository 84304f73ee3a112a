namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// The normalized (lower-case) identifier of a device, under which its prescriptions are kept.
    /// </summary>
    public class NormalizedDeviceId
    {
        private string id;

        /// <summary>Normalizes the identifier of a device; no device gives an empty identifier.</summary>
        public NormalizedDeviceId(Device device)
        {
            id = (device == null || device.Id == null) ? string.Empty : device.Id.ToLowerInvariant();
        }

        /// <summary>The normalized identifier.</summary>
        public string Id
        {
            get { return id; }
        }
    }
}
