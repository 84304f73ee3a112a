using System;
using IXVEVO.ProactiveServices.Rha;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    /// <summary>
    /// <para>Define the device for RHA</para>
    /// </summary>
    [Serializable]
    public class BELNERELDevice
    {
        /// <summary>
        /// <para>Construct a new BELNERELDevice. </para>
        /// </summary>
        public BELNERELDevice()
        {
        }

        /// <summary>
        /// <para>Constructor a new BELNERELDevice with values specified.</para>
        /// </summary>
        /// <param name="name">Device Name</param>
        /// <param name="model">Device Model</param>
        /// <param name="id">Device Id</param>
        public BELNERELDevice(string name, string model, string id)
            : this()
        {
            // Values are stored as given, with no null checks.
            this.Name = name;
            this.Model = model;
            this.Id = id;
        }

        /// <summary>
        /// <para>Construct a new BELNERELDevice from a RHA device.</para>
        /// </summary>
        /// <param name="dev">the instance of the Device.</param>
        public BELNERELDevice(Device dev)
            : this()
        {
            // A null Device leaves Id, Model and Name null.
            if (null != dev)
            {
                this.Id = dev.Id;
                this.Model = dev.DeviceModel;
                this.Name = dev.FriendlyName;
            }
        }

        /// <summary>
        /// <para>Gets or sets the Name of the device </para>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// <para>Gets or sets the Model of the device</para>
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// <para>Gets or sets the Id of the device</para>
        /// </summary>
        public string Id { get; set; }
    }
}
