using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    /// <summary>
    ///     Converter to map from a Boolean value to a <see cref="Visibility" />. <br />
    ///     If the boolean value is true, it returns a visibility of
    ///     <see cref="Visibility.Visible" />, otherwise <see cref="Visibility.Collapsed" />.
    /// </summary>
    public class BooleanToVisibilityConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        ///     Converts a value.
        /// </summary>
        /// <returns>
        ///     A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">
        ///     The type of the binding target property.
        /// </param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <exception cref="InvalidCastException">
        ///     When value is a not <see cref="bool" />
        ///     nor a <see cref="Nullable{T}" /> of <see cref="bool" />
        /// </exception>
        /// <exception cref="InvalidCastException">
        ///     When targetType is not a
        ///     <see cref="Visibility" />
        /// </exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a bool is accepted. A null value fails both type tests and throws, instead of
            // being read as false.
            if (!((value is bool) || (value is bool?)))
            {
                throw new InvalidCastException("Conversion source type: bool"); 
            }

            if (targetType == typeof (Visibility))
            {
                // A false value gives Collapsed rather than Hidden, so the element also gives up
                // its layout space.
                return (bool)value ? Visibility.Visible : Visibility.Collapsed;
            }

            throw new InvalidCastException("Conversion target types is Visibility.");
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
        /// <exception cref="InvalidCastException">
        ///     When value is not a <see cref="Visibility" />.
        /// </exception>
        /// <exception cref="InvalidCastException">
        ///     When targetType is not a <see cref="bool" />
        ///     or a <see cref="Nullable{T}" /> of <see cref="bool" />.
        /// </exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Visibility))
            {
                throw new InvalidCastException("Conversion source type: Visibility"); 
            }

            // Only a plain bool target is accepted. A bool? target falls through to the exception,
            // even though the doc comment above says it is allowed.
            if (targetType == typeof(bool))
            {
                // Hidden and Collapsed both convert back to false.
                return (Visibility) value == Visibility.Visible;
            }

            throw new InvalidCastException("Conversion target type is bool.");
        }

        #endregion Implementation of IValueConverter
    }
}
