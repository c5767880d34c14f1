using System;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// The selected back drill in the back drills view's properties panel. A group is made for one selection: its path holds the selected id, so another selection makes
/// another group.
/// </summary>
public class DrillSpanPropertiesGroupViewModel : PropertiesGroup
{
    private readonly DrillSpansMainViewModel parentViewModel;
    private readonly DrillSpanId? id;

    public DrillSpanPropertiesGroupViewModel(DrillSpansMainViewModel parentViewModel, DrillSpanId? id)
        : base(GetFullViewPath(parentViewModel, id))
    {
        this.parentViewModel = parentViewModel;
        this.id = id;
    }

    public static string GetFullViewPath(DrillSpansMainViewModel parentViewModel, DrillSpanId? id) =>
        ViewModelPath.Combine(parentViewModel.FullViewPath, DrillSpanViewModel.GetViewId(id));

    public override string DisplayName => "Back Drill";

    public override string NoContentText => "No back drill selected";

    public override object Content => id != null ? parentViewModel.Document.Stackup.GetDrillSpan(id.Value) : null;
}
