/*
 * Value converter that inverts bool-to-visibility. True collapses the element and false shows it,
 * with a matching reverse conversion for two-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Converters
{
    public class OppositeBooleanToVisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value fails both type tests and throws, as does any target type other than
            // Visibility.
            if (!(value is bool) && !(value is bool?))
            {
                throw new InvalidCastException("Conversion source type: bool");
            }
            else if (targetType == typeof(Visibility))
            {
                return ((bool)value) ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                throw new InvalidCastException("Conversion target types is Visibility.");
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Visibility))
            {
                throw new InvalidCastException("Conversion source type: Visibility");
            }
            else if (targetType == typeof(bool))
            {
                // Only Visible maps back to false; Collapsed and Hidden both give true, so Hidden
                // round-trips as Collapsed.
                return ((Visibility)value == Visibility.Visible) ? false : true;
            }
            else
            {
                throw new InvalidCastException("Conversion target type is bool.");
            }
        }
    }
}
