/*
 * Holds one schematic drawings block: a name and availability set at construction, plus settable
 * flags for which markers and annotations to include. The SHC factory wraps it in a
 * DrawingsBlockViewModel.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.Models;

public class DrawingsBlockSettings : IConfigurableSectionBlock
{
    public DrawingsBlockSettings(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
    }

    #region IConfigurableSectionBlock
    
    public string Name { get; }
    public bool IsAvailable { get; }

    #endregion
    
    /// <summary>
    /// The constructor does not set these flags, so each one stays false until a caller sets it.
    /// </summary>
    public bool NoERCMarkers { get; set; }
    public bool ThinCross { get; set; }
    public bool ThickCross { get; set; }
    public bool SmallCross { get; set; }
    public bool Checkbox { get; set; }
    public bool Triangle { get; set; }
    public bool ParameterSets { get; set; }
    public bool Probes { get; set; }
    public bool Blankets { get; set; }
    public bool Notes { get; set; }
    public bool IncludeCollapsedNotes { get; set; }
}
