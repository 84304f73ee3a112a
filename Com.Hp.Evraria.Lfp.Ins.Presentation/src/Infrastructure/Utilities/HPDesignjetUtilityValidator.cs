/*
 * Sorts a printer address typed by the user into IPv4, IPv6, host name or invalid, and converts
 * between host names and addresses through DNS. ValidateAddress only parses text and makes no
 * network call; the two lookups query DNS and, on any failure, log the error and return an empty
 * string instead of throwing, so callers test for empty.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

    /// <summary>
    /// The kind of printer address typed by the user.
    /// </summary>
    public enum HPAddressTypeValidator
    {
        INVALID_ADDRESS,
        IPV4_ADDRESS,
        IPV6_ADDRESS,
        HOST_NAME
    }

    /// <summary>
    /// Tells an IP address from a host name and resolves one into the other.
    /// </summary>
    public static class HPDesignjetUtilityValidator
    {
        public static HPAddressTypeValidator ValidateAddress(string address)
        {
            IPAddress ip;
            if (string.IsNullOrEmpty(address))
            {
                return HPAddressTypeValidator.INVALID_ADDRESS;
            }

            if (IPAddress.TryParse(address, out ip))
            {
                return ip.AddressFamily == AddressFamily.InterNetworkV6 ? HPAddressTypeValidator.IPV6_ADDRESS : HPAddressTypeValidator.IPV4_ADDRESS;
            }

            // Only text that is a valid DNS name, such as "plotter-01.office", counts as a host
            // name; anything else, e.g. text with a space, is invalid.
            return Uri.CheckHostName(address) == UriHostNameType.Dns ? HPAddressTypeValidator.HOST_NAME : HPAddressTypeValidator.INVALID_ADDRESS;
        }

        public static string GetHostNameFromIP(string ipAddress)
        {
            try
            {
                return Dns.GetHostEntry(ipAddress).HostName;
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("HPDesignjetUtilityValidator:GetHostNameFromIP() ---> " + ex.Message);
                return string.Empty;
            }
        }

        public static string GetIPFromHost(string hostName)
        {
            try
            {
                // Only the first IPv4 address is taken, so a host that resolves to IPv6 addresses
                // alone yields an empty string.
                IPAddress ip = Dns.GetHostAddresses(hostName).FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork);
                return ip != null ? ip.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("HPDesignjetUtilityValidator:GetIPFromHost() ---> " + ex.Message);
                return string.Empty;
            }
        }
    }
}
