/*
 * Subtracts a number given as a string parameter from a bound double or int, and the result is
 * always a double.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TorleTec.Converters
{
  internal class NumericMinusParameterConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      //  parameter must not be null and must be a string (it filters bad numbers and makes sure a conversion is possible)
      if (parameter == null || !(parameter is string)) { return null; }

      if (value is double)
      {
        double? valueAsDouble = value as double?;

        double parameterAsDouble = 0;
        // The text is parsed with the invariant culture, so "2.5" works in every locale. A parse
        // failure leaves 0, so the value passes through unchanged.
        double.TryParse(parameter as string, NumberStyles.Any, CultureInfo.InvariantCulture, out parameterAsDouble);

        if (valueAsDouble != null)
        {
          // For example, 10.0 with "2.5" gives 7.5.
          return valueAsDouble - parameterAsDouble;
        }
      }
      else if (value is int)
      {
        int? valueAsInt = value as int?;

        double parameterAsDouble = 0;
        double.TryParse(parameter as string, NumberStyles.Any, CultureInfo.InvariantCulture, out parameterAsDouble);

        if (valueAsInt != null)
        {
          // The int is widened, so 10 with "2.5" gives 7.5 as a double, not an int.
          return valueAsInt - parameterAsDouble;
        }
      } 

      //  default value returned
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter,
                              CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
