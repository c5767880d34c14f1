/*
 * Plain carrier for a stack insertion request: reference section and layer, layer count and
 * direction. It does no validation.
 */
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels;

namespace Melnotro.LayerStackManager.UI.ViewModels.Stackup.Models;

public class InsertStackSettings
{
    public BranchSectionViewModel RefSection { get; set; }
    public LayerSectionViewModel RefLayer { get; set; }
    public int LayersCount { get; set; }
    public LayerStackInsertDirection Direction { get; set; }
}
