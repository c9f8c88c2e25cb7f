/*
 * Converts between an enum-valued binding source and a bool by comparing the value's text with the
 * converter parameter. ConvertBack turns a true bool back into the enum member named by the
 * parameter and gives null otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Wpf.Helper
{
    class EnumConvertToBoolean : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return false;
            }

            string checkValue = value.ToString();
            string targetValue = parameter.ToString();
            // The comparison is on text and ignores case, so a value of Red with parameter "red"
            // gives true, and a parameter naming another member gives false.
            return checkValue.Equals(targetValue, StringComparison.InvariantCultureIgnoreCase);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return null;
            }

            // The incoming value must be a bool, or this cast throws.
            bool checkValue = (bool)value;
            string targetValue = parameter.ToString();
            if (checkValue)
                return Enum.Parse(targetType, targetValue);

            return null;
        }
    }
}
