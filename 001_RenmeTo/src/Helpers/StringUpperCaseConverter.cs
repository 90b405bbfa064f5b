using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// Shows a bound text in capitals, e.g. "12 Oak St" as "12 OAK ST"; null stays null. Usable as
    /// {keys:StringUpperCaseConverter} or as an element.
    /// </summary>
    public class StringUpperCaseConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString().ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
