using System;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// The selected impedance profile in the impedance view's properties panel. A group is made for one selection: its path holds the selected id, so another selection makes
/// another group.
/// </summary>
public class ImpedanceProfilePropertiesGroupViewModel : PropertiesGroup
{
    private readonly ImpedanceMainViewModel parentViewModel;
    private readonly Guid? id;

    public ImpedanceProfilePropertiesGroupViewModel(ImpedanceMainViewModel parentViewModel, Guid? id)
        : base(GetFullViewPath(parentViewModel, id))
    {
        this.parentViewModel = parentViewModel;
        this.id = id;
    }

    public static string GetFullViewPath(ImpedanceMainViewModel parentViewModel, Guid? id) =>
        ViewModelPath.Combine(parentViewModel.FullViewPath, ImpedanceProfileViewModel.GetViewId(id));

    public override string DisplayName => "Impedance Profile";

    public override string NoContentText => "No impedance profile selected";

    public override object Content => id != null ? parentViewModel.Document.Stackup.ImpedanceProfiles.Dictionary.GetOrDefault(id.Value) : null;
}
