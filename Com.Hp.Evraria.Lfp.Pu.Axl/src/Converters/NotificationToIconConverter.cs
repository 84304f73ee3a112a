/*
 * Builds the icon path for a WPF binding from a Notification's severity, appending one image file
 * name to the Notifications resource folder and returning the combined string.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    using System;
    using System.Windows.Data;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    /// <summary>
    /// Same mapping as PrinterStatusToIconConverter, except INFO gets its own small info icon.
    /// </summary>
    public class NotificationToIconConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string notificationIconPath = "/Resources/pics/Notifications/";

            // The "as" cast gives null rather than throwing for a value of another type, so such
            // values take the null branch below.
            Notification notification = value as Notification;

            // Null or a non-Notification value shows the red error icon.
            if (notification == null)
            {
                notificationIconPath += "red_error_status.png";
            }
            else
            {
                if (notification.Severity == Severity.Error)
                {
                    notificationIconPath += "red_error_status.png";
                }
                else if (notification.Severity == Severity.Warning)
                {
                    notificationIconPath += "yellow_warning_status.png";
                }
                else if (notification.Severity == Severity.Info)
                {
                    // INFO is the only severity whose file name differs from the
                    // PrinterStatusToIconConverter mapping.
                    notificationIconPath += "PU_info_ico_small.png";
                }
                else if (notification.Severity == Severity.Ok)
                {
                    notificationIconPath += "green_ok_status.png";
                }
                else
                {
                    // Any Severity value not matched above also gets the red error icon.
                    notificationIconPath += "red_error_status.png";
                }
            }
            // Example: an OK notification returns
            // "/Resources/pics/Notifications/green_ok_status.png".
            return notificationIconPath;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only source-to-target bindings work, because a binding that writes back to its
            // source calls this method and throws.
            throw new NotImplementedException();
        }

        #endregion
    }
}
