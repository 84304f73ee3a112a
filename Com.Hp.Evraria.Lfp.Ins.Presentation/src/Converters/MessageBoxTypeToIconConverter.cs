/*
 * Value converter that picks the icon path for a message box type. It returns a resource-relative
 * string, such as "/Resources/Images/Notifications/error_inlineicon.png" for Error.
 */
using System;
using System.Windows.Data;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Converters
{
    public class MessageBoxTypeToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string uri = "/Resources/Images/Notifications/";
            // This is the default icon: a null value, a non-HPDIIMessageBoxType value, Info and
            // any other type all give the notification icon. Only Error and Warning change it.
            string icon = "notification_inlineicon.png";

            if (value != null && value is HPDIIMessageBoxType)
            {
                HPDIIMessageBoxType type = (HPDIIMessageBoxType)value;

                switch (type)
                {
                    case HPDIIMessageBoxType.Error:
                        icon = "error_inlineicon.png";
                        break;
                    case HPDIIMessageBoxType.Warning:
                        icon = "warning_inlineicon.png";
                        break;
                    case HPDIIMessageBoxType.Info:
                        icon = "notification_inlineicon.png";
                        break;
                    default:
                        icon = "notification_inlineicon.png";
                        break;
                }
            }

            // The folder prefix and the file name are joined directly, so the prefix must keep its
            // trailing slash.
            return uri + icon;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
