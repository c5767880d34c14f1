/*
 * Builds a checklist of the repository's specifications for one class or net and ticks the ones
 * already assigned. It then keeps telling listeners whether the ticked set still matches that
 * assignment. A change to any row's IsSelected raises IsApplyAllowedChanged and a change notice
 * for IsApplyAllowed. Apply and Cancel only raise events, and the owner reads the ticked models
 * through GetSpecifications.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// The choice of the specifications assigned to a class or net: every specification not hidden, the
/// assigned ones checked; Apply is allowed once the choice differs from the assignment (a class may
/// also be left with none).
/// </summary>
public class SpecificationsMainViewModel : NotifyPropertyChangedBase, ISpecificationsViewModel
{
    /// <summary>
    /// A set copy of the assignment, used as the baseline that IsApplyAllowed compares against. It
    /// is never changed after construction.
    /// </summary>
    private readonly HashSet<ISimSpecificationDataModel> assigned;
    private ICommand applyCommand;
    private ICommand cancelCommand;

    public SpecificationsMainViewModel(ISIARepository repository, IReadOnlyList<ISimSpecificationDataModel> assignedSpecifications, bool isNetClass)
    {
        assigned = new HashSet<ISimSpecificationDataModel>(assignedSpecifications);
        IsNetClass = isNetClass;
        // A hidden specification still appears when it is assigned, so an existing assignment can
        // always be unticked.
        Specifications = repository.SimSpecifications.Where(s => !s.IsHidden || assigned.Contains(s))
                                   .Select(s => new SpecificationViewModel(s, assigned.Contains(s))).ToList();
        foreach (var specification in Specifications)
        {
            specification.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(SpecificationViewModel.IsSelected))
                {
                    IsApplyAllowedChanged?.Invoke(this, EventArgs.Empty);
                    OnPropertyChanged(nameof(IsApplyAllowed));
                }
            };
        }
    }

    public bool IsNetClass { get; }

    public IReadOnlyList<SpecificationViewModel> Specifications { get; }

    /// <summary>
    /// The comparison is between sets, so tick order does not matter. Unticking a row and ticking
    /// it again brings the value back to false.
    /// </summary>
    public bool IsApplyAllowed => !new HashSet<ISimSpecificationDataModel>(GetSpecifications()).SetEquals(assigned);

    public event EventHandler IsApplyAllowedChanged;

    public event EventHandler Applied;

    public event EventHandler Cancelled;

    public ICommand ApplyCommand => applyCommand ??= new SimpleCommand(() => Applied?.Invoke(this, EventArgs.Empty), () => IsApplyAllowed);

    public ICommand CancelCommand => cancelCommand ??= new SimpleCommand(() => Cancelled?.Invoke(this, EventArgs.Empty));

    public IEnumerable<ISimSpecificationDataModel> GetSpecifications() => Specifications.Where(s => s.IsSelected).Select(s => s.Model).ToList();
}
