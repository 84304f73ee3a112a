/*
 * Maps a MessageType value to an inline icon path under the Notifications pictures folder. Error
 * and Warning get their own icons, while null, values of another type and any other MessageType
 * all get the info icon. ConvertBack throws.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Converters
{
    using System;
    using System.Windows.Data;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    public class MessageTypeToIconConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string iconPath = "/Resources/pics/Notifications/";
            // This default is returned unchanged when the value is null or not a MessageType.
            string fileName = "notification_inlineicon.png";

            // The is test is already false for null, so the null check adds no case of its own.
            if(value != null && value is MessageType)
            {
                MessageType messageType = (MessageType)value;

                switch (messageType)
                {
                    case MessageType.Error:
                        fileName = "error_inlineicon.png";
                        break;
                    case MessageType.Warning:
                        fileName = "warning_inlineicon.png";
                        break;
                    case MessageType.Info:
                    // Info shares the default label, so a value matching no case also maps to the
                    // info icon.
                    default:
                        fileName = "notification_inlineicon.png";
                        break;
                }
            }
            
            return iconPath + fileName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
