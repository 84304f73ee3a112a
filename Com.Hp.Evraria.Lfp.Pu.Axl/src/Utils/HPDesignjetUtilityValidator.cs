namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Checks the printer addresses that the user types and looks up the host names of printers.
    /// </summary>
    public static class HPDesignjetUtilityValidator
    {
        /// <summary>
        /// Tells what kind of address the text is: an IPv4 or IPv6 address, a host name, or nothing valid.
        /// </summary>
        /// <param name="address">The address typed.</param>
        /// <returns>The kind of address.</returns>
        public static HPAddressTypeValidator ValidateAddress(string address)
        {
            IPAddress ip;
            if (string.IsNullOrEmpty(address))
            {
                return HPAddressTypeValidator.Undefined;
            }

            if (IPAddress.TryParse(address, out ip))
            {
                if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    return HPAddressTypeValidator.IPv6;
                }

                if (Regex.IsMatch(address, @"^\d{1,3}(\.\d{1,3}){3}$"))
                {
                    return HPAddressTypeValidator.IPv4;
                }

                return HPAddressTypeValidator.Undefined;
            }

            if (Uri.CheckHostName(address) == UriHostNameType.Dns)
            {
                return HPAddressTypeValidator.HostName;
            }

            return HPAddressTypeValidator.Undefined;
        }

        /// <summary>
        /// Looks up the host name of an address; empty when it has none.
        /// </summary>
        /// <param name="address">The IP address.</param>
        /// <returns>The host name, or an empty string.</returns>
        public static string GetHostNameFromIP(string address)
        {
            try
            {
                return Dns.GetHostEntry(address).HostName;
            }
            catch (SocketException)
            {
                return string.Empty;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }
    }
}
