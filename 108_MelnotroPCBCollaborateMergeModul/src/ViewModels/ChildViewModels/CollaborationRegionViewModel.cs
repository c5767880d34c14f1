using System.Windows.Media;
using Melnotro.PCB.CollaborateMerge.Module.Models;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

/// <summary>A collaborator's region as the panel lists it: the name and the colour it is drawn in.</summary>
public class CollaborationRegionViewModel : ModelWithColorViewModel
{
    private readonly CollaborationInfo? info;

    public CollaborationRegionViewModel(CollaborationInfo? info)
    {
        this.info = info;
    }

    public override string Name => info?.Name ?? string.Empty;

    public override Brush? RectangleBrush => info is null ? null : new SolidColorBrush(info.Color);

    /// <summary>A row the panel adds itself (show more / less) rather than a collaborator.</summary>
    public virtual bool IsPredefined => false;

    public virtual bool IsChecked { get; set; }
}
