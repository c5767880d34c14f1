using System.Windows;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

/// <summary>
/// Provides brushes for rendering board sections
/// </summary>
public class BoardRenderBrushService
{
    /// <summary>
    /// Selection brush
    /// </summary>
    public static SolidColorBrush SelectionBrush { get; } = ResourceHelper.GetSolidBrushByKey("FocusBorderBrush");

    /// <summary>
    /// Selection background brush
    /// </summary>
    public static SolidColorBrush SelectionBackgroundBrush { get; } = new SolidColorBrush(Colors.Transparent);

    /// <summary>
    /// Critical validation brush
    /// </summary>
    public static SolidColorBrush CriticalValidationBrush { get; } = new SolidColorBrush(Color.FromRgb(0xDB, 0x3E, 0x2E));

    /// <summary>
    /// Non-critical validation brush
    /// </summary>
    public static SolidColorBrush NonCriticalValidationBrush { get; } = new SolidColorBrush(Color.FromRgb(0xE7, 0xBD, 0x36));

    /// <summary>
    /// Non-critical validation outline brush
    /// </summary>
    public static SolidColorBrush NonCriticalValidationСontourBrush { get; } = new SolidColorBrush(Color.FromRgb(0xEB, 0xEE, 0x5D));

    /// <summary>
    /// Validation icon brush
    /// </summary>
    public static SolidColorBrush ValidationIconBrush { get; } = new SolidColorBrush(Color.FromRgb(0xF9, 0xF9, 0xF9));

    /// <summary>
    /// Validation background brush
    /// </summary>
    public static SolidColorBrush ValidationBackgroundBrush { get; } = new SolidColorBrush(Color.FromArgb(0x32, 0xDB, 0x3E, 0x2E));

    /// <summary>
    /// Provides brushes for the layer stack
    /// </summary>
    public static class LayerStack
    {
        /// <summary>
        /// Board brush
        /// </summary>
        public static SolidColorBrush LayerStackBackgroundBrush { get; } = new SolidColorBrush(Colors.Transparent);

        /// <summary>
        /// Board border brush
        /// </summary>
        public static SolidColorBrush LayerStackBorderBrush { get; } = ResourceHelper.GetSolidBrushByKey("ControlBorderBrush");

        /// <summary>
        /// Layer stack placement brush
        /// </summary>
        public static SolidColorBrush LayerStackPlacementBrush { get; } = ResourceHelper.GetSolidBrushByKey("LinkPressedBrush");

        /// <summary>
        /// Layout of a layer stack
        /// </summary>
        public static class Layout
        {
            /// <summary>
            /// Height of a layer row of size ratio 1 (a layer render's height)
            /// </summary>
            public const double ROW_HEIGHT = Consts.DefaultLayerHeight;
        }
    }

    /// <summary>
    /// Provides brushes for the layer content control
    /// </summary>
    public static class Layer
    {
        /// <summary>
        /// Airgap layer background
        /// </summary>
        public static SolidColorBrush AirGapLayerBackground { get; } = new SolidColorBrush(Colors.Transparent);

        /// <summary>
        /// Airgap layer border brush
        /// </summary>
        public static SolidColorBrush AirGapLayerBorderBrush { get; } = new SolidColorBrush(Color.FromRgb(0x47, 0x3F, 0x3F));

        /// <summary>
        /// Layer border brush
        /// </summary>
        public static SolidColorBrush LayerBorderBrush { get; } = ResourceHelper.GetSolidBrushByKey("ControlBorderBrush");

        /// <summary>
        /// Layer foreground brush
        /// </summary>
        public static SolidColorBrush LayerForeground { get; } = ResourceHelper.GetSolidBrushByKey("ContentControlBrush");
    }

    /// <summary>
    /// Provides brushes for the info cell content control
    /// </summary>
    public static class InfoCell
    {
        /// <summary>
        /// Column background brush
        /// </summary>
        public static SolidColorBrush ColumnBackground { get; } = ResourceHelper.GetSolidBrushByKey("TablePanelBackgroundBrush");

        /// <summary>
        /// Column border brush
        /// </summary>
        public static SolidColorBrush ColumnBorderBrush { get; } = new SolidColorBrush(Color.FromRgb(0x47, 0x3F, 0x3F));

        /// <summary>
        /// Column foreground brush
        /// </summary>
        public static SolidColorBrush ColumnForeground { get; } = ResourceHelper.GetSolidBrushByKey("ContentControlBrush");
    }

    /// <summary>
    /// Provides brushes for the blank cell content control
    /// </summary>
    public static class BlankCell
    {
        /// <summary>
        /// Column background brush
        /// </summary>
        public static SolidColorBrush ColumnBackground { get; } = ResourceHelper.GetSolidBrushByKey("TablePanelBackgroundBrush");

        /// <summary>
        /// Column border brush
        /// </summary>
        public static SolidColorBrush ColumnBorderBrush { get; } = new SolidColorBrush(Color.FromRgb(0x47, 0x3F, 0x3F));
    }

    /// <summary>
    /// Provides brushes for the info cell group content control
    /// </summary>
    public static class InfoCellGroup
    {
        /// <summary>
        /// Column background brush
        /// </summary>
        public static SolidColorBrush ColumnBackground { get; } = new SolidColorBrush(Colors.Transparent);

        /// <summary>
        /// Column border brush
        /// </summary>
        public static SolidColorBrush ColumnBorderBrush { get; } = ResourceHelper.GetSolidBrushByKey("ControlBorderBrush");
    }
}
