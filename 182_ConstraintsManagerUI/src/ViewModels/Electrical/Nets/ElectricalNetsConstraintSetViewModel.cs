/*
 * Wraps one electrical nets constraint set for display in a selection list, using its name as
 * display text and as identity, with a shared Empty instance that carries no data.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets;

public class ElectricalNetsConstraintSetViewModel : ViewModelBase,INamedViewModel
{
    /// <summary>
    /// Shared placeholder built through the private constructor, which passes a null undo manager
    /// to the base; its ConstraintSet stays null, so callers must check for it before using the
    /// data.
    /// </summary>
    public static ElectricalNetsConstraintSetViewModel Empty { get; } = new (Resources.ViewModel_ConstraintSet_Empty);
    private readonly IViewModelBaseServices modelBaseServices;
    private readonly IElectricalNetsConstraintSetData constraintSet;
    private ElectricalNetsConstraintSetViewModel(string name) : base((IUndoManager)null)
    {
        Name = name;
    }

    public ElectricalNetsConstraintSetViewModel(IElectricalNetsConstraintSetData constraintSet, IViewModelBaseServices modelBaseServices) : base(
        modelBaseServices.Messenger, modelBaseServices.UndoManager)
    {
        Name = constraintSet.Name;
        this.constraintSet = constraintSet;
        this.modelBaseServices = modelBaseServices;

    }

    public string Name { get; }

    public override string ToString()
    {
        return Name;
    }

    public override bool Equals(object obj)
    {
        // Equality is by Name only, using an ordinal case-sensitive comparison, so two wrappers
        // around different data with the same name compare equal; GetHashCode hashes Name to
        // match.
        if(obj is not ElectricalNetsConstraintSetViewModel viewModel) return false;

        return string.Equals(viewModel.Name, Name);
    }

    protected bool Equals(ElectricalNetsConstraintSetViewModel other)
    {
        return Equals(constraintSet, other.constraintSet);
    }

    public override int GetHashCode()
    {
        return Name.GetHashCode();
    }

    public IElectricalNetsConstraintSetData ConstraintSet => constraintSet;
}
