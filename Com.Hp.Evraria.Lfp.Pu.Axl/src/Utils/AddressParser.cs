namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.Threading.Tasks;
    using Com.Hp.Evraria.Lfp.HostIO;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// Contains utility methods to ease with the <see cref="Address"/> instances.
    /// </summary>
    public static class AddressParser
    {
        /// <summary>
        /// Parses given printerId string to specific <see cref="Address"/> instance.
        /// </summary>
        /// <param name="printerId">String to parse.</param>
        /// <returns>New address instance.</returns>
        [CLSCompliant(false)]
        public static Address CreateNewAddress(string printerId)
        {
            Address address = new Address();

            // Unrecognised input is handled like a host name, so every value produces a usable
            // address.
            switch (HPDesignjetUtilityValidator.ValidateAddress(printerId))
            {
                case HPAddressTypeValidator.IPv4:
                    address.Name = printerId;
                    address.Type = AddressType.AT_TCP;
                    address.UID = "tcp://" + printerId;
                    break;
                case HPAddressTypeValidator.IPv6:
                    address.Name = printerId;
                    address.Type = AddressType.AT_TCP6;
                    address.UID = "tcp://[" + printerId + "]";
                    break;
                case HPAddressTypeValidator.HostName:
                    address.Name = printerId;
                    address.Type = AddressType.AT_TCPHostName;
                    address.UID = "tcp://" + printerId;
                    break;
                case HPAddressTypeValidator.Undefined:
                    address.Name = printerId;
                    address.Type = AddressType.AT_TCPHostName;
                    address.UID = "tcp://" + printerId;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Compares the given address and built a DeviceDiscoveryNetInfo based on the configuration of the addres.
        /// </summary>
        /// <param name="address">Address to be handle.</param>
        /// <returns>Instance filled based on given address.</returns>
        [CLSCompliant(false)]
        public static DeviceDiscoveryNetInfo ConfigureConnectionValues(Address address)
        {
            DeviceDiscoveryNetInfo deviceDiscoveryNetInfo = new DeviceDiscoveryNetInfo();

            // These defaults stay in place for a null address and for address types that are not
            // handled below.
            deviceDiscoveryNetInfo.ConnectionString = "-";
            deviceDiscoveryNetInfo.InfoConnectionType = ConnectionType.Any;
            deviceDiscoveryNetInfo.NetworkConnection = string.Empty;

            if (address != null)
            {
                switch (address.Type)
                {
                    case AddressType.AT_TCPHostName:
                        deviceDiscoveryNetInfo.ConnectionString = address.Name;
                        deviceDiscoveryNetInfo.InfoConnectionType = ConnectionType.HostName;
                        deviceDiscoveryNetInfo.NetworkConnection = address.Name;
                        deviceDiscoveryNetInfo.HostName = address.Name; 
                        break;
                    case AddressType.AT_TCP:
                    case AddressType.AT_TCP6:
                        deviceDiscoveryNetInfo.ConnectionString = "IP (" + address.Name + ")";
                        deviceDiscoveryNetInfo.InfoConnectionType = ConnectionType.IP;
                        if (address.Type == AddressType.AT_TCP6)
                        {
                            // Brackets make the IPv6 literal usable where a host and port are
                            // joined together.
                            deviceDiscoveryNetInfo.NetworkConnection = "[" + address.Name + "]";
                        }
                        else
                        {
                            deviceDiscoveryNetInfo.NetworkConnection = address.Name;
                        }

                        // This blocks the caller until the reverse lookup finishes.
                        deviceDiscoveryNetInfo.HostName = LoadAddressAsHostName(address.Name);
                        break;

                    case AddressType.AT_WSD:
                        // A WSD address counts as USB only when its UID starts with the USB print
                        // device prefix, compared without regard to case, and other WSD addresses
                        // keep the defaults.
                        if (address.UID.StartsWith("dev://./USBPRINT", System.StringComparison.OrdinalIgnoreCase))
                        {
                            deviceDiscoveryNetInfo.ConnectionString = "USB";
                            deviceDiscoveryNetInfo.InfoConnectionType = ConnectionType.USB;
                        }

                        break;
                    case AddressType.AT_USB:
                        deviceDiscoveryNetInfo.ConnectionString = "USB";
                        deviceDiscoveryNetInfo.InfoConnectionType = ConnectionType.USB;
                        break;
                }
            }

            return deviceDiscoveryNetInfo;
        }

        /// <summary>
        /// Loads a host name corresponding to the given address.
        /// </summary>
        /// <param name="address">Address to load host name.</param>
        /// <returns>Host name.</returns>
        private static string LoadAddressAsHostName(string address)
        {
            string hostName = "-";
            // Result blocks until the lookup returns and there is no timeout, and any exception
            // from GetHostNameFromIP is rethrown here wrapped in an AggregateException.
            Task<string> hostNameTask = Task<string>.Factory.StartNew(() =>
            {
                return HPDesignjetUtilityValidator.GetHostNameFromIP(address);
            });
            // A null or empty lookup result leaves the "-" placeholder in place.
            if (!string.IsNullOrEmpty(hostNameTask.Result))
            {
                hostName = hostNameTask.Result;
            }

            /* Omitting task cancelation, since the preferred option could raise and exception calling
               the cancel event */

            return hostName;
        }

        /// <summary>
        /// Method to get preferential connection type from the list of HostIO provided addresses.
        /// </summary>
        /// <param name="device">Device to handle.</param>
        /// <returns>Address to be use to connect to device.</returns>
        [CLSCompliant(false)]
        public static Address GetPreferentialConnectionAddress(DeviceInfo device)
        {
            Address deviceIOAddress = null;
            if (device != null)
            {
                // The first valid address in list order wins, so the order of AddressList decides
                // which connection is preferred; null is returned when none qualifies.
                foreach (Address address in device.AddressList)
                {
                    if (IsValidConnection(address))
                    {
                        deviceIOAddress = address;
                        break;
                    }
                }
            }

            return deviceIOAddress;
        }

        /// <summary>
        /// Method to validate if an address is a valid connection.
        /// </summary>
        /// <param name="address">Address to be verified.</param>
        /// <returns>True if the address is a valid connection, false otherwise.</returns>
        [CLSCompliant(false)]
        public static bool IsValidConnection(Address address)
        {
            if (address == null)
            {
                return false;
            }
            else
            {
                AddressType type = address.Type;
                // WSD is accepted only when it refers to the USB print device, and other WSD
                // addresses fall through and are rejected.
                if (address.Type == AddressType.AT_WSD &&
                    address.UID.StartsWith("dev://./USBPRINT", System.StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                return type == AddressType.AT_TCP ||
                    type == AddressType.AT_TCP6 ||
                    type == AddressType.AT_USB ||
                    type == AddressType.AT_TCPHostName;
            }
        }
    }
}
