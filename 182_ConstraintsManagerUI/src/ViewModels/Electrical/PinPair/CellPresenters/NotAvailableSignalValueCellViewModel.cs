using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair.CellPresenters;

/// <summary>
/// Grid cell for a signal value that does not apply to a row; it shows a dash in the subtitle
/// color.
/// </summary>
public class NotAvailableSignalValueCellViewModel : GridCellSourceViewModel
{
    private static readonly Color fontColor = ResourceHelper.GetSolidBrushByKey("SubtitleBrush").Color;
    public NotAvailableSignalValueCellViewModel(object sourceObject) : base(sourceObject) { }

    /// <summary>
    /// Gets a data for edit functionality
    /// </summary>
    /// <returns>Data for edit</returns>
    public override object GetValue()
    {
        // Returning null gives edit mode no value to work with.
        return null;
    }

    /// <summary>
    /// Gets a string with a data representation
    /// </summary>
    public override string TextData => "-";

    /// <summary>
    /// Gets cell font color
    /// </summary>
    public override Color? FontColor => fontColor;
}
