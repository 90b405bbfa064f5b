using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// IsVisible of a list: true when the bound collection holds at least one item, false when it
    /// is null or empty. DataSourceConverter is its opposite, for the "nothing found" view.
    /// </summary>
    public class ListVisibilityHelper : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var items = value as IEnumerable;
            return items != null && items.GetEnumerator().MoveNext();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
