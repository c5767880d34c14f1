using System;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace SelsaRix.UI.WPF.Converters
{
    /// <summary>
    /// Turns a Windows Forms icon (as the resources hold it) into a WPF image source, for window
    /// icons and images in the WPF dialogs.
    /// </summary>
    public class IconToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Anything that is not an icon gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Icon icon))
            {
                return null;
            }

            return System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
