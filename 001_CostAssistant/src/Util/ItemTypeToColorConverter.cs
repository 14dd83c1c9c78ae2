/*
 * Maps an item-type value to a brush for WPF bindings. The value's text form picks red for "0",
 * royal blue for "1", orange for "2" and white for anything else; only the forward direction is
 * supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace  costassistant.Util
{
    public class ItemTypeToColorConverter : IValueConverter
    {


        #region IValueConverter Members

        public object Convert(object value, Type targetType,
         object parameter, CultureInfo culture)
        {
            // The check compares type names only, so a binding whose target type is object, or any
            // type not named Brush, throws here.
            if (targetType.Name != typeof(Brush).Name)
            {
                throw new InvalidOperationException(
                "ItemTypeToColorConverter: TargetType must be a Brush.");
            }

            Brush brush = Brushes.Blue;

            // A null value throws on ToString. An int 2 becomes "2" and gives orange.
            switch (value.ToString())
            {
                case "0":
                    brush = Brushes.Red;
                    break;
                case "1":
                    brush = Brushes.RoyalBlue;
                    break;
                case "2":
                    brush = Brushes.Orange;
                    break;
                default:
                    brush = Brushes.White;
                    break;
            }

            return brush;
        }



        public object ConvertBack(object value, Type targetType,
         object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
