/*
 * WPF value converter that builds a BitmapImage from the bound value's text, read as a relative
 * URI; converting back always returns null.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace costassistant.Util
{
    // Converts a relative image path to a BitmapImage.
    class ImageConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter,System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value makes ToString throw. That exception, and any other thrown by these
                // two lines, is caught, and the converter then returns null.
                string v = value.ToString();
                return new BitmapImage(new Uri(v, UriKind.Relative));
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }
}
