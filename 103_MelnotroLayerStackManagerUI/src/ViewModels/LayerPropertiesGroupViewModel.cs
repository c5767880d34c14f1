using System;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// The selected layer in the stackup view's properties panel. A group is made for one selection: its path holds the selected id, so another selection makes
/// another group.
/// </summary>
public class LayerPropertiesGroupViewModel : PropertiesGroup
{
    private readonly StackupMainViewModel parentViewModel;
    private readonly LayerId? id;

    public LayerPropertiesGroupViewModel(StackupMainViewModel parentViewModel, LayerId? id)
        : base(GetFullViewPath(parentViewModel, id))
    {
        this.parentViewModel = parentViewModel;
        this.id = id;
    }

    public static string GetFullViewPath(StackupMainViewModel parentViewModel, LayerId? id) =>
        ViewModelPath.Combine(parentViewModel.FullViewPath, id != null ? $"LayerProperties.{id}" : "LayerProperties.(Null)");

    public override string DisplayName => "Layer";

    public override string NoContentText => "No layer selected";

    public override object Content => id != null ? parentViewModel.Document.Stackup.GetLayer(id.Value) : null;
}
