/*
 * Value converter that shows a printer address in the form named by the binding parameter. It
 * finds the other form through the HPDesignjetUtilityValidator lookups.
 */
using System;
using System.Windows.Data;
using System.Windows;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Converters
{
	public class IPToHostNameToIPConverter : IValueConverter
	{
		#region IValueConverter Members
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null or non-string value throws here; a non-string target or a null parameter
			// throws below.
			if (!(value is string))
			{
				throw new InvalidCastException("Conversion source type: string");
			}
			if (targetType == typeof(string) && parameter != null)
			{
				HPAddressTypeValidator addressType = HPDesignjetUtilityValidator.ValidateAddress(value.ToString());
				string returnValue = value.ToString();
				// Parameter "HostName" turns an IPv4 or IPv6 address into a host name, and "IP"
				// turns a host name into an address. Any other pairing returns the input
				// unchanged, for example an IP address with parameter "IP".
				if (addressType == HPAddressTypeValidator.IPV4_ADDRESS || addressType == HPAddressTypeValidator.IPV6_ADDRESS)
				{
					if (parameter.ToString() == "HostName")
					{
						returnValue = HPDesignjetUtilityValidator.GetHostNameFromIP(value.ToString());
					}
				}
				else if (addressType == HPAddressTypeValidator.HOST_NAME && parameter.ToString() == "IP")
				{
					returnValue = HPDesignjetUtilityValidator.GetIPFromHost(value.ToString());
				}

				// A null or empty result, from a failed lookup or an empty input, is shown as "-".
				if (string.IsNullOrEmpty(returnValue))
				{
					returnValue = "-";
				}

				return returnValue;
			}
			else
			{
				throw new InvalidCastException("Conversion target types is string.");
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
