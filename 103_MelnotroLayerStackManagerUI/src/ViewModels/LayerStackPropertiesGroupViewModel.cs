using System;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// The selected layer stack in the stackup view's properties panel. A group is made for one selection: its path holds the selected id, so another selection makes
/// another group.
/// </summary>
public class LayerStackPropertiesGroupViewModel : PropertiesGroup
{
    private readonly StackupMainViewModel parentViewModel;
    private readonly Guid? id;

    public LayerStackPropertiesGroupViewModel(StackupMainViewModel parentViewModel, Guid? id)
        : base(GetFullViewPath(parentViewModel, id))
    {
        this.parentViewModel = parentViewModel;
        this.id = id;
    }

    public static string GetFullViewPath(StackupMainViewModel parentViewModel, Guid? id) =>
        ViewModelPath.Combine(parentViewModel.FullViewPath, LayerStackViewModel.GetViewId(id));

    public override string DisplayName => "Layer Stack";

    public override string NoContentText => "No layer stack selected";

    public override object Content => id != null ? parentViewModel.Document.Stackup.Stacks.Dictionary.GetOrDefault(id.Value) : null;
}
