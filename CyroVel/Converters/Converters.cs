using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace CyroVel.Converters
{
    /// <summary>
    /// Colour of a field's border: the primary colour while the field has the focus, grey otherwise.
    /// </summary>
    public class BooleanToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Resource(value is true ? "PrimaryColor" : "Gray-300");
        }

        /// <summary>A resource of the app, looked up through its merged dictionaries too.</summary>
        internal static object Resource(string key)
        {
            return Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is true);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is true);
        }
    }

    /// <summary>
    /// The first message of a field's validation errors, or nothing when there is none.
    /// </summary>
    public class NameValidationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as IEnumerable<string>)?.FirstOrDefault() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Colour of a record's status text: approved or delivered green, cancelled red, pending gold.
    /// </summary>
    public class StringToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "Cargado":
                case "Entregado":
                    return BooleanToColorConverter.Resource("Green");
                case "Anulado":
                    return BooleanToColorConverter.Resource("Red");
                case "En Verificación":
                case "Entrega Pendiente":
                    return BooleanToColorConverter.Resource("Gold");
                default:
                    return BooleanToColorConverter.Resource("Gray-700");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Text for a flag: the parameter gives "text if true|text if false", else "Sí|No".
    /// </summary>
    public class BooleanToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var texts = (parameter as string ?? "Sí|No").Split('|');
            return value is true ? texts[0] : texts[texts.Length - 1];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
