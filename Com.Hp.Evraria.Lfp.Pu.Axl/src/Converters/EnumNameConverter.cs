namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Compares an enumerated value with the member names in the parameter, separated by spaces:
    /// a Visibility target gets Visible when one of them matches (Collapsed otherwise), any other
    /// target true or false. Back from a checked box, it gives the member the parameter names.
    /// The Color Center windows show their steps and options with it.
    /// </summary>
    public class EnumNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool match = value != null && parameter != null
                && Array.IndexOf(parameter.ToString().Split(' '), value.ToString()) >= 0;

            if (targetType == typeof(Visibility))
            {
                return match ? Visibility.Visible : Visibility.Collapsed;
            }

            return match;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An unchecked box leaves the value to the box that was checked.
            return true.Equals(value) ? Enum.Parse(targetType, parameter.ToString()) : Binding.DoNothing;
        }
    }
}
