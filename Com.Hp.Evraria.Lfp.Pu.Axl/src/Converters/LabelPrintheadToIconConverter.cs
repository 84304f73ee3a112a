/*
 * Picks an icon path from whether the bound value is a string. Any string gives the printhead
 * icon, and anything else gives the small warning icon; the string's text is never read.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    using System;
    using System.Windows.Data;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;


    public class LabelPrintheadToIconConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string labelIconPath1 = "/Resources/pics/";

            string labelIconPath2 = null;

            // The as-cast is null both for null and for non-string values, so an int also gets the
            // warning icon, while an empty string gets the printhead icon.
            if (value as string == null)
            {
                labelIconPath2 = labelIconPath1 + "Notifications/PU_warning_ico_small.png";
            }
            else
            {
                labelIconPath2 = labelIconPath1 + "Supplies Tab/printhead_inlineicon.png";
            }

            return labelIconPath2;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
