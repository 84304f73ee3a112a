/*
 * Builds a string by applying the converter parameter as a composite format string to every bound
 * value.
 */
using System;
using System.Windows.Data;

namespace TorleTec.Converters
{
    public class StringFormatterMultipleConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;

            string parameterAsString = parameter as string;
            
            if(parameterAsString != null && values != null)
            {
                // The values array fills the placeholders by position, for example "{0} of {1}"
                // with [3, 10] gives "3 of 10". A placeholder index of values.Length or more makes
                // string.Format throw FormatException.
                result = string.Format(parameterAsString, values);
            }
            else
            {
                // When the parameter is not a string it returns null, and when the values are null
                // it returns the format string as it stands.
                return parameterAsString;
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
