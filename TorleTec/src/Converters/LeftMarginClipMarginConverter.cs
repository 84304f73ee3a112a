/*
 * Converts a width into a left margin that shifts content left by half that width, with a top
 * margin of 2.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace TorleTec.Converters
{
    public class LeftMarginClipMarginConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value is double)
            {
                double val = (double)value;

                // For example, 20 gives a Thickness of (-10, 2, 0, 0).
                return new Thickness(-(val / 2), 2, 0, 0);
            }

            //  default value returned
            return new Thickness();
        }

        /// <summary>
        /// Throws, because conversion runs one way only.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
