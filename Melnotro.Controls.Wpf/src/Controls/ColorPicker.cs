using System.Windows.Controls;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The colour picker of a layer's details (the print preview's layers): presses inside it are its
    /// own, not the row's.
    /// </summary>
    public class ColorPicker : Control
    {
    }
}
