using System;
using System.Linq;
using System.Windows.Data;
using System.Windows;

namespace TorleTec.Converters
{
    /// <summary>
    /// Gives the visible width of a rotated thumbnail after clipping by the combo box. Any failed
    /// check returns 0.
    /// </summary>
    public class ClippedThumbnailWidthConverter : IMultiValueConverter
    {

        #region IMultiValueConverter Members

        public object Convert(object[] values, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // 0 - ActualWidth of combobox
            // 1 - Actual at 0 degrees
            // 2 - Actual at 90 and 270 degrees
            // 3 - rotation angle
            // 4 - Image ActualWidth
            // 5 - Image width at 0 or 180 degrees
            // 6 - Image width at 90 or 270 degrees
            // 7 - Image height at 0 or 180 degrees
            // 8 - Image height at 90 or 270 degrees
            // 9 - Photo offset
            // 10 - IsPreview
            // 11 - IsRubberBandVisible
            if (values[0] is double && values[1] is double && values[2] is double && values[3] is int && values[4] is double &&
                values[5] is double && values[6] is double && values[7] is double && values[8] is double &&
                values[9] is double && values[10] is bool && values[11] is bool)
            {
                // All twelve values must have exactly the listed boxed types, otherwise 0 is
                // returned. An unset binding, for example, gives 0.
                double comboBoxActualWidth = (double)values[0];
                double actualWidth = (double)values[1];
                double actualHeight = (double)values[2];
                int angle = (int)values[3];
                double itemActualWidth = (double)values[4];
                double itemWidth = (double)values[5];
                double itemWidth2 = (double)values[6];
                double itemHeight = (double)values[7];
                double itemHeight2 = (double)values[8];
                bool isPreview = (bool)values[10];
                bool isRubberBandVisible = (bool)values[11];

                // Shrink all width and height measurements by a scalable amount
                double widthScale = 1;

                // Guard against division by 0
                if (itemWidth != 0)
                {
                    // Ratio of rendered width to layout width. For example, 50 / 100 gives 0.5,
                    // and every margin below is scaled by it.
                    widthScale = itemActualWidth / itemWidth;
                }

                // Determine the amount of the image that is clipped(scaled from above)
                double itemWidthClipped = comboBoxActualWidth - ((itemWidth2 * widthScale) + (itemHeight2 * widthScale));

                // If First or Last page is select my ActualWidth gets way off
                if (itemWidthClipped < 0)
                {
                    // A negative clip amount gives 0 instead of a negative width.
                    return 0d;
                }


                double displayedWidth = 0;
                // Any angle other than 0 or 180, including 45, takes the height branch.
                if (angle == 0 || angle == 180)
                {
                    // In preview with the rubber band shown, both scaled margins are removed. For
                    // example, 300 - 20*0.5 - 10*0.5 gives 285.
                    displayedWidth = (isPreview && isRubberBandVisible) ? actualWidth - (itemWidth2 * widthScale) - (itemHeight2 * widthScale) : actualWidth;
                }
                else
                {
                    // For 90 and 270 angles add less rotation margins
                    displayedWidth = (isPreview && isRubberBandVisible) ? actualHeight - (itemWidth * widthScale) - (itemHeight * widthScale) : actualHeight;
                }

                // Worked example: combo width 200 gives a clip of 200 - 15 = 185. Then 285 - 185 =
                // 100, and the value returned is 100 - 10*0.5 = 95.
                double finalWidth = displayedWidth - itemWidthClipped;
                // Widths under 2.5 scaled units collapse to 0. At scale 0.5 the cutoff is 1.25.
                if (finalWidth < (2.5 * widthScale))
                {
                    return 0d;
                }

                // Remove slop and just add this back in to prevent it from extending past the left edge
                return finalWidth - (itemHeight2 * widthScale);
            }
            return 0d;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
