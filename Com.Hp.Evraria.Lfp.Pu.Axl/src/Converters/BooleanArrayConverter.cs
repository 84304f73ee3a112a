using System;
using System.Globalization;
using System.Windows.Data;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    /// <summary>
    ///     Allows composing multiple Boolean values into a single one.<br />
    ///     It returns True ONLY if ALL values are True. Otherwise False is returned.
    ///     IMPORTANT: This converter requires a third optional Boolean value which is ALWAYS True (as an anchor value).
    /// </summary>
    public class BooleanArrayConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        /// <summary>
        ///     Converts source values to a value for the binding target. The data binding engine calls this method
        ///     when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <returns>
        ///     A converted value.<list type="bullet"><item><description>If the method returns null, the valid
        ///     null value  (or DependencyProperty.UnsetValue for Windows Presentation Foundation (WPF) properties)
        ///     is used.</description></item><item><description>If the method returns
        ///     DependencyProperty.UnsetValue for Windows Presentation Foundation (WPF) properties,
        ///     the binding uses the  FallbackValue value or the default
        ///     value.</description></item><item><description>If the method returns Binding.DoNothing, the binding
        ///     does not transfer the value or use the FallbackValue value or the default value.</description>
        ///     </item></list>
        /// </returns>
        /// <param name="values">
        ///     The array of values that the source bindings in the
        ///     <see cref="T:System.Windows.Data.MultiBinding" />
        ///     produces.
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
        /// <exception cref="InvalidCastException">
        ///     When a value in values is neither a
        ///     <see cref="bool" />
        ///     nor a <see cref="Nullable{T}" />
        ///     of <see cref="bool" />
        /// </exception>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With a null or empty values array the result is true, because the loop never runs.
            bool? result = true;
               
            if (values != null)
            {
                foreach (var value in values)
                {
                   
                    // The type is checked before the value, so a null or a value of another type
                    // throws here. A null or non-bool value that comes after a false one is never
                    // checked, because the loop has already stopped.
                    if (!(value is bool || value is bool?)) throw new InvalidCastException("Value type expected: bool");

                    if (!(bool) value)
                    {
                        result = false;
                        // The loop stops at the first false. For example, true, false, true gives
                        // false after only two values are read.
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///     Converts a target value to the source types.
        /// </summary>
        /// <returns>
        ///     An array of values that have been converted from the target value back to the source values.
        /// </returns>
        /// <param name="value">
        ///     The value that the binding target produces.
        /// </param>
        /// <param name="targetTypes">
        ///     The types to convert to. The array length indicates the number and types of values that are
        ///     suggested for the method to return.
        /// </param>
        /// <param name="parameter">
        ///     The converter parameter to use.
        /// </param>
        /// <param name="culture">
        ///     The culture to use in the converter.
        /// </param>
        /// <exception cref="NotSupportedException">Always thrown as conversion is not supported.</exception>
        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotSupportedException("Conversion not supported.");
        }

        #endregion Implementation of IMultiValueConverter
    }
}
