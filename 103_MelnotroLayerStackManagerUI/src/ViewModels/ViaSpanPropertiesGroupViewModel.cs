using System;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// The selected via type in the via types view's properties panel. A group is made for one selection: its path holds the selected id, so another selection makes
/// another group.
/// </summary>
public class ViaSpanPropertiesGroupViewModel : PropertiesGroup
{
    private readonly ViaSpansMainViewModel parentViewModel;
    private readonly ViaSpanId? id;

    public ViaSpanPropertiesGroupViewModel(ViaSpansMainViewModel parentViewModel, ViaSpanId? id)
        : base(GetFullViewPath(parentViewModel, id))
    {
        this.parentViewModel = parentViewModel;
        this.id = id;
    }

    public static string GetFullViewPath(ViaSpansMainViewModel parentViewModel, ViaSpanId? id) =>
        ViewModelPath.Combine(parentViewModel.FullViewPath, ViaSpanViewModel.GetViewId(id));

    public override string DisplayName => "Via Type";

    public override string NoContentText => "No via type selected";

    public override object Content => id != null ? parentViewModel.Document.Stackup.GetViaSpan(id.Value) : null;
}
