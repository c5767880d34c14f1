/*
 * Wraps a differential-pair constraint set for display, taking its name from the data and using
 * that name as its text and as the basis for equality and hashing. A shared Empty instance carries
 * only a localized name and holds no constraint set data.
 */
using System;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;
using ConstraintsManager.UI.ViewModels.Electrical.Nets;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair;

public class ElectricalDiffPairsConstraintSetViewModel : ViewModelBase, INamedViewModel
{
    private readonly IElectricalDiffPairsConstraintSetData constraintSet;

    /// <summary>
    /// Only Empty uses this constructor, so its constraintSet stays null.
    /// </summary>
    private ElectricalDiffPairsConstraintSetViewModel(string name)
    {
        Name = name;
    }

    public ElectricalDiffPairsConstraintSetViewModel(IElectricalDiffPairsConstraintSetData constraintSet, IViewModelBaseServices modelBaseServices)
    {
        Name = constraintSet.Name;
        this.constraintSet = constraintSet;
    }

    public string Name { get; }
    public override string ToString()
    {
        return Name;
    }

    /// <summary>
    /// Names are compared ordinally, so any two instances with the same name count as equal, and
    /// the name-based hash stays consistent with that.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is ElectricalDiffPairsConstraintSetViewModel viewModel && string.Equals(viewModel.Name, Name);
    }
    protected bool Equals(ElectricalDiffPairsConstraintSetViewModel other)
    {
        return Equals(constraintSet, other.constraintSet);
    }

    public override int GetHashCode()
    {
        return Name.GetHashCode();
    }

    public IElectricalDiffPairsConstraintSetData ConstraintSet => constraintSet;

    public static ElectricalDiffPairsConstraintSetViewModel Empty { get; } = new(Properties.Resources.ViewModel_ConstraintSet_Empty);

}
