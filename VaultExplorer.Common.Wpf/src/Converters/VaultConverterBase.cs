using System;
using System.Globalization;
using System.Windows.Data;
using VaultExplorer.Common.Wpf.Utils;

namespace VaultExplorer.Common.Wpf.Converters
{
    /// <summary>The base of the explorer's value converters: both directions left to the converter.</summary>
    public abstract class VaultConverterBase : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>A content type's GUID to its image (the image files of its content type).</summary>
    public class FriendlyNameMapToContentImageConverter : VaultConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            WpfIcons.GetContentTypeImage(value as string, Services.DpiAwarenessService.GetDpiScaleFactor());

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
