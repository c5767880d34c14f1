using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// A specification in the lists of the specifications dialogs: which constraints it sets (those not
/// left at "no limit"), whether it is the user's own, hidden, or chosen.
/// </summary>
public class SpecificationViewModel : NotifyPropertyChangedBase
{
    private bool isSelected;

    public SpecificationViewModel(ISimSpecificationDataModel model, bool isSelected)
    {
        Model = model;
        this.isSelected = isSelected;
    }

    public ISimSpecificationDataModel Model { get; }

    public string Name => Model.Name;

    public bool IsSelected
    {
        get => isSelected;
        set => Set(ref isSelected, value);
    }

    public bool IsUserDefined => Model.SpecificationType == SpecType.User;

    public bool IsHidden => Model.IsHidden;

    public bool IsImpedance => Model.ImpedanceSpecification != null;

    public bool IsDelay => !double.IsInfinity(Model.MaxDelaySpecification);

    public bool IsInsertionLosses => Model.InsertionLossesSpecification != null;

    public bool IsReturnLosses => Model.ReturnLossesSpecification != null;
}
