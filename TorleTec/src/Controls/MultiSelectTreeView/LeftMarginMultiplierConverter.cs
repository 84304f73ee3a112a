/*
 * Converts a tree item into a left indent in proportion to its depth.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace TorleTec.Controls.MultiSelectTreeView
{
    /// <summary>
    /// Length is the indent for each depth level and is set from outside, usually in XAML.
    /// </summary>
    public class LeftMarginMultiplierConverter : IValueConverter
    {
        public double Length { get; set; }

        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            MultiSelectTreeViewItem item = value as MultiSelectTreeViewItem;

            // Any value that is not a MultiSelectTreeViewItem, null included, gets a zero margin.
            if (item == null) { return new Thickness(0); }

            // For example, a Length of 19 and a GetDepth result of 2 give a left margin of 38.
            return new Thickness(Length * item.GetDepth(), 0, 0, 0);
        }

        /// <summary>
        /// Returns null, so the conversion runs one way only.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
