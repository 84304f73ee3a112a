// Stand-in for the outside HostIO library: addresses, devices and the discovery of devices.
namespace Com.Hp.Evraria.Lfp.HostIO
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Management;

    /// <summary>Kind of address a device is reached at.</summary>
    public enum AddressType
    {
        AT_TCP,
        AT_TCP6,
        AT_TCPHostName,
        AT_USB,
        AT_WSD,
        Lan,
        Queue,
        RPC
    }

    /// <summary>One address of a device: its name (host, IP or queue), type and unique id.</summary>
    [Serializable]
    public class Address
    {
        public string Name { get; set; }

        public AddressType Type { get; set; }

        public string UID { get; set; }
    }

    /// <summary>A device found by discovery or built from an address.</summary>
    [Serializable]
    public class DeviceInfo
    {
        public DeviceInfo(Collection<Address> addressList)
        {
            this.AddressList = addressList ?? new Collection<Address>();
        }

        public Collection<Address> AddressList { get; set; }

        public string DisplayName { get; set; }

        public string Model { get; set; }

        public string FWVersion { get; set; }

        public string SerialNumber { get; set; }

        public string Vendor { get; set; }
    }

    /// <summary>The devices that one discovery provider found.</summary>
    public class DeviceList
    {
        public DeviceList()
        {
            this.Devices = new Collection<DeviceInfo>();
        }

        public Collection<DeviceInfo> Devices { get; private set; }
    }

    /// <summary>The result of a discovery: one list per provider asked.</summary>
    public class DeviceGroupList
    {
        public DeviceGroupList()
        {
            this.Groups = new Collection<DeviceList>();
        }

        public Collection<DeviceList> Groups { get; private set; }
    }

    /// <summary>Discovery of printers.</summary>
    public static class Discovery
    {
        public enum DiscoveryProviders
        {
            Driver,
            Network
        }

        /// <summary>
        /// Finds the devices of a provider. Driver: the print queues of this machine (Windows
        /// Management Instrumentation, so Windows only; elsewhere the list is empty). Network:
        /// this stand-in sends no broadcast or multicast probe, so it finds nothing; printers on
        /// the network are added by address.
        /// </summary>
        /// <param name="providers">Provider to ask.</param>
        /// <param name="useCache">Not used by the stand-in: every call asks again.</param>
        public static DeviceGroupList GetDevices(DiscoveryProviders providers, bool useCache)
        {
            DeviceGroupList result = new DeviceGroupList();
            DeviceList list = new DeviceList();
            result.Groups.Add(list);
            if (providers == DiscoveryProviders.Driver)
            {
                try
                {
                    foreach (DeviceInfo device in GetPrintQueues())
                    {
                        list.Devices.Add(device);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(LogLevel.Warning, "Discovery: print queues cannot be read here: " + ex.Message);
                }
            }

            return result;
        }

        private static IEnumerable<DeviceInfo> GetPrintQueues()
        {
            Dictionary<string, string> portHosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (ManagementObjectSearcher ports = new ManagementObjectSearcher("SELECT Name, HostAddress FROM Win32_TCPIPPrinterPort"))
            {
                foreach (ManagementBaseObject port in ports.Get())
                {
                    portHosts[(string)port["Name"]] = (string)port["HostAddress"];
                }
            }

            List<DeviceInfo> devices = new List<DeviceInfo>();
            using (ManagementObjectSearcher printers = new ManagementObjectSearcher("SELECT Name, DriverName, PortName, ServerName, ShareName FROM Win32_Printer"))
            {
                foreach (ManagementBaseObject printer in printers.Get())
                {
                    string name = (string)printer["Name"];
                    string portName = (string)printer["PortName"] ?? string.Empty;
                    string server = (string)printer["ServerName"];
                    Address connection = new Address { Name = name, Type = AddressType.Queue, UID = "port://./" + portName };
                    string host;
                    if (!string.IsNullOrEmpty(server))
                    {
                        connection = new Address { Name = server.TrimStart('\\'), Type = AddressType.RPC, UID = "rpc://" + server.TrimStart('\\') + "/" + printer["ShareName"] };
                    }
                    else if (portHosts.TryGetValue(portName, out host))
                    {
                        System.Net.IPAddress ip;
                        AddressType type = !System.Net.IPAddress.TryParse(host, out ip) ? AddressType.AT_TCPHostName
                            : ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? AddressType.AT_TCP6 : AddressType.AT_TCP;
                        connection = new Address { Name = host, Type = type, UID = "tcp://" + host };
                    }
                    else if (portName.StartsWith("USB", StringComparison.OrdinalIgnoreCase))
                    {
                        connection = new Address { Name = portName, Type = AddressType.AT_USB, UID = "usb://./" + portName };
                    }

                    DeviceInfo device = new DeviceInfo(new Collection<Address>
                    {
                        connection,
                        new Address { Name = name, Type = AddressType.Queue, UID = "port://./" + portName }
                    });
                    device.DisplayName = name;
                    device.Model = (string)printer["DriverName"];
                    devices.Add(device);
                }
            }

            return devices;
        }
    }
}
