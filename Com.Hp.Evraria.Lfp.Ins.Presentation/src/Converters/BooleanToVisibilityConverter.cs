/*
 * Converts a bool binding source to Visibility, and Visibility back to bool in ConvertBack. Each
 * direction checks the source value's type first, then the requested target type, and throws
 * InvalidCastException when either does not match.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Converters
{
    /// <summary>
    /// true gives Visible and false gives Collapsed, never Hidden. A null value throws.
    /// </summary>
    public class BooleanToVisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A bool? that has a value arrives boxed as a plain bool, so the second test adds no
            // separate case.
            if (!(value is bool) && !(value is bool?))
            {
                throw new InvalidCastException("Conversion source type: bool");
            }
            else if (targetType == typeof(Visibility))
            {
                // The check above leaves only a boxed bool here, so this unboxing cannot fail.
                return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                // Any target other than exactly Visibility lands here, including object or a
                // nullable Visibility.
                throw new InvalidCastException("Conversion target types is Visibility.");
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value fails this check and throws, as in Convert.
            if (!(value is Visibility))
            {
                throw new InvalidCastException("Conversion source type: Visibility");
            }
            else if (targetType == typeof(bool))
            {
                // Hidden and Collapsed both map back to false.
                return ((Visibility)value == Visibility.Visible);
            }
            else
            {
                // A bool? target also lands here, because only exactly bool is accepted.
                throw new InvalidCastException("Conversion target type is bool.");
            }
        }
    }
}
