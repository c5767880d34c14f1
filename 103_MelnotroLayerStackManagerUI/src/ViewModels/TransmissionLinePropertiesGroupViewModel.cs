using System;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// The selected transmission line in the impedance view's properties panel. A group is made for one selection: its path holds the selected id, so another selection makes
/// another group.
/// </summary>
public class TransmissionLinePropertiesGroupViewModel : PropertiesGroup
{
    private readonly ImpedanceMainViewModel parentViewModel;
    private readonly TransmissionLineId? id;

    public TransmissionLinePropertiesGroupViewModel(ImpedanceMainViewModel parentViewModel, TransmissionLineId? id)
        : base(GetFullViewPath(parentViewModel, id))
    {
        this.parentViewModel = parentViewModel;
        this.id = id;
    }

    public static string GetFullViewPath(ImpedanceMainViewModel parentViewModel, TransmissionLineId? id) =>
        ViewModelPath.Combine(parentViewModel.FullViewPath, id != null ? $"TransmissionLine.{id}" : "TransmissionLine.(Null)");

    public override string DisplayName => "Transmission Line";

    public override string NoContentText => "No transmission line selected";

    public override object Content => id != null ? parentViewModel.Document.Stackup.GetActualTransmissionLine(id.Value) : null;
}
