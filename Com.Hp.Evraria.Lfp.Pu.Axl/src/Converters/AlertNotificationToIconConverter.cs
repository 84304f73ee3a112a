/*
 * Turns an AlertNotification into a WPF image resource path, choosing the inline icon file by the
 * notification's severity under the Notifications pictures folder. A null value is logged and
 * yields only the folder path. A non-null value of another type throws. The conversion is one-way,
 * since ConvertBack throws.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    using System;
    using System.Windows.Data;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;


    public class AlertNotificationToIconConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)

        {
            // Both branches build on this prefix, so a null value returns just
            // "/Resources/pics/Notifications/" with no file name.
            string alertIconFileName = "/Resources/pics/Notifications/";

            if (value == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("AlertNotificationToIconConverter: value null.");
            }
            else
            {
                Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification notification = value as AlertNotification;
                // A non-null value of any other type fails here rather than falling back to an
                // icon, unlike the null case above.
                if (notification == null)
                {
                    throw new ArgumentException("Value of AlertNotificaiton is incorrect.");
                }

                if (notification.Severity == Severity.Error)
                {
                    alertIconFileName += "error_inlineicon.png";
                }
                else if (notification.Severity == Severity.Warning)
                {
                    alertIconFileName += "warning_inlineicon.png";
                }
                else if (notification.Severity == Severity.Info)
                {
                    alertIconFileName += "notification_inlineicon.png";
                }
                else if (notification.Severity == Severity.Ok)
                {
                    alertIconFileName += "ready_inlineicon.png";
                }
                else
                {
                    // Any severity outside the four tested ones gets the error icon.
                    alertIconFileName += "error_inlineicon.png";
                }
            }

            return alertIconFileName;
        }

        /// <summary>
        /// A two-way binding that writes back would reach this throw.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
