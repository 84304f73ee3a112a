using System;
using System.Globalization;
using System.Windows.Data;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    /// <summary>
    ///     Bidirectional converter between a <see cref="bool" /> and a <see cref="Nullable{T}" /> of <see cref="bool" />
    ///     that converts true to false and vice-versa.
    /// </summary>
    public class OppositeBooleanConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        ///     Converts a value.
        /// </summary>
        /// <returns>
        ///     A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">
        ///     The value produced by the binding source.
        /// </param>
        /// <param name="targetType">
        ///     The type of the binding target property.
        /// </param>
        /// <param name="parameter">
        ///     The converter parameter to use.
        /// </param>
        /// <param name="culture">
        ///     The culture to use in the converter.
        /// </param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-bool value and a null value both become a null bool?. The method therefore
            // returns null and does not throw.
            var nullableBoolean = value as bool?;

            // The negation is done on the bool?, so the boxed result is a plain bool. For example,
            // true gives false, while null stays null.
            return nullableBoolean.HasValue ? !nullableBoolean : nullableBoolean;
        }

        /// <summary>
        ///     Converts a value.
        /// </summary>
        /// <returns>
        ///     A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This mirrors Convert exactly, so a value that is converted and then converted back
            // returns to what it started as.
            var nullableBoolean = value as bool?;

            return nullableBoolean.HasValue ? !nullableBoolean : nullableBoolean;
        }
        #endregion Implementation of IValueConverter
    }
}
