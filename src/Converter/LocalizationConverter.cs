using System;
using System.Globalization;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.Converter
{
    /// <summary>
    /// Gives the localized text of the key passed as converter parameter; the bound value is
    /// ignored.
    /// </summary>
    public class LocalizationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return LocalizationService.Instance.GetLocalizedString((string)parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
