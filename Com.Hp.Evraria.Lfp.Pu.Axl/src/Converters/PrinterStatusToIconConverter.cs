/*
 * Maps a Notification's severity to a colored status icon path: red for Error, yellow for Warning
 * and green for Ok. A null value, a value of another type and any other severity all get the red
 * error icon. ConvertBack throws.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    using System;
    using System.Windows.Data;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    public class PrinterStatusToIconConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string notificationIconPath = "/Resources/pics/Notifications/";

            // The as-cast yields null for non-Notification inputs, so they land in the same red
            // branch as a real null.
            Notification notification = value as Notification;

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
                else if (notification.Severity == Severity.Ok)
                {
                    notificationIconPath += "green_ok_status.png";
                }
                else
                {
                    // Severities such as Info have no status icon here, unlike
                    // AlertNotificationToIconConverter, so they show red.
                    notificationIconPath += "red_error_status.png";
                }
            }
            return notificationIconPath;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
