using System.Windows;

namespace Melnotro.Designer.SystemDesign.Services.DialogDirector
{
    /// <summary>
    /// Where a popup opens, in screen coordinates.
    /// </summary>
    public class PopupOptions
    {
        public Point LocationPoint { get; set; }
    }
}
