/*
 * Value converter that maps a bool to an opacity for one-way bindings. True gives full opacity 1
 * and false gives 0.4; anything unusable gives 1 and logs an error instead of throwing.
 */
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using System;
using System.Windows.Data;
using log4net;
using System.Windows.Controls;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Converters
{
    public class BooleanToOpacityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Double result = 1d;
            // A null value fails both type tests, so it falls back to 1 like any other non-bool.
            if (!(value is bool) && !(value is bool?))
            {
                result = 1d;
                HPDIntegratedInstallerLogger.Logger.Error("BooleanToOpacityConverter: Failed conversion to a Boolean type.");
                return result;
            }
            // Only an exact Double target is converted; any other target type keeps 1 and logs an
            // error.
            if (targetType == typeof(Double))
            {
                result = ((bool)value) ? 1d : 0.4;
            }
            else
            {
                result = 1d;
                HPDIntegratedInstallerLogger.Logger.Error("BooleanToOpacityConverter: Failed conversion to Double target type.");
            }

			return result;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
