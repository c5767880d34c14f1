using System.Windows;

namespace Melnotro.Designer.SystemDesign.Services.DialogDirector
{
    /// <summary>
    /// Size, limits and position of a dialog window; unset values leave the window's own.
    /// </summary>
    public class DialogOptions
    {
        public double? Width { get; set; }
        public double? Height { get; set; }
        public double? MinWidth { get; set; }
        public double? MinHeight { get; set; }
        public double? Left { get; set; }
        public double? Top { get; set; }
        public ResizeMode ResizeMode { get; set; } = ResizeMode.CanResize;
        public SizeToContent SizeToContent { get; set; } = SizeToContent.Manual;
    }
}
