/*
 * Picks the image for a history record. Saved-file records get their file-type icon with a small
 * save badge drawn over its bottom-right corner. Every other value, and any step that fails, falls
 * back to the default local-history icon or to the plain file icon. The badge and the image
 * extractor are static, so all instances share them; the extractor is resolved from the container
 * when the type is first used.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melnotro.VersionControl.Wpf.Converters;

public class HistoryRecordToImageConverter : IValueConverter
{
    private static readonly BitmapImage DefaultIcon = Icons.GetSmallIcon("Local_History");
    /// <summary>
    /// Stays null when the static constructor fails to load the badge; Convert checks for null and
    /// then skips the overlay.
    /// </summary>
    private static readonly BitmapImage SaveToFileIcon;

    private static readonly IIconFileImageExtractorService ImageExtractor =
        Contracts.IoC.Container.Resolve<IIconFileImageExtractorService>();

    static HistoryRecordToImageConverter()
    {
        try
        {
            // Any exception while finding or loading the badge is swallowed, which leaves
            // SaveToFileIcon null.
            SaveToFileIcon = new BitmapImage(new Uri(ImageExtractor.FindFileImage("SaveToFile")))
            {
                CacheOption = BitmapCacheOption.OnLoad
            };
        }
        catch (Exception)
        {
        }
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The pattern accepts only a wrapper whose HistoryType is SavedFile, so null and all other
        // record types get the default icon.
        if (value is not ICombinedHistoryItemWrapper<HistoryItemBase> { HistoryType: HistoryType.SavedFile } item)
            return DefaultIcon;

        // The record's Identifier is passed as the file name; if no image comes back, the default
        // icon is used.
        var icon = ImageExtractor.GetImageFromFileName(item.HistoryItem.Identifier, false);
        if (icon == null)
            return DefaultIcon;

        if (SaveToFileIcon == null)
            return icon;

        try
        {
            DrawingGroup group = new DrawingGroup();
            // The badge is placed so its bottom-right corner meets the icon's. For example, a
            // 32x32 icon with a 16x16 badge puts the badge at (16,16) with size 16x16.
            group.Children = new DrawingCollection
            {
                new ImageDrawing(icon,
                    new Rect(0, 0, icon.Width, icon.Height)),
                new ImageDrawing(SaveToFileIcon,
                    new Rect(
                        icon.Width - SaveToFileIcon.Width,
                        icon.Height - SaveToFileIcon.Height,
                        SaveToFileIcon.Width, SaveToFileIcon.Height))
            };
            return new DrawingImage(group);
        }
        catch (Exception)
        {
            // If the composite drawing cannot be built, the plain file icon is shown without the
            // badge.
            return icon;
        }

    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new System.NotSupportedException();
    }
}
