/*
 * Two one-way WPF binding converters that read application-level resources: one turns a resource
 * key into that resource's text, and the other picks one of two brushes from a bool. ConvertBack
 * throws in both, so they suit only one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace UndoIt
{
    //================================================================================
    // Key to value converter
    //================================================================================
    public class KeyToValueConverter : IValueConverter
    {
        public object Convert(object _value, Type _targetType, object _parameter, CultureInfo _culture)
        {
            string key = _value as string;
            // The bound value is used as the resource key, and the resource must exist in the
            // application resources for ToString to have an object to call on.
            return Application.Current.Resources[key].ToString();
        }

        public object ConvertBack(object _value, Type _targetType, object _parameter, CultureInfo _culture)
        {
            throw new NotSupportedException();
        }
    }

    //================================================================================
    // Converter for icon color
    //================================================================================
    public class SelectedToIconColorConverter : IValueConverter
    {
        public object Convert(object _value, Type _targetType, object _parameter, CultureInfo _culture)
        {
            // The bound value must be a bool: false picks the grey brush and true the orange one.
            if (!(bool)_value)
            {
                return Application.Current.Resources["grey616161"] as SolidColorBrush;
            }
            else
            {
                return Application.Current.Resources["orangeC6790F"] as SolidColorBrush;
            }
        }

        public object ConvertBack(object _value, Type _targetType, object _parameter, CultureInfo _culture)
        {
            throw new NotSupportedException();
        }
    }
}
