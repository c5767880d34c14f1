/*
 * Wraps an SpPort model, passing its number and name through with notification and wrapping its
 * impedance in a DefValueStringViewModel.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class SpPortViewModel : NotifyPropertyChangedBase
{
    public SpPortViewModel(SpPort model)
    {
        Model = model;
        Impedance = new DefValueStringViewModel(model.Impedance);
    }

    public SpPort Model { get; }

    public int Number
    {
        get => Model.Number;
        set
        {
            this.Model.Number = value;
            OnPropertyChanged(nameof(Number));
        }
    }

    public string Name
    {
        get => Model.Name;
        set
        {
            this.Model.Name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    public DefValueStringViewModel Impedance { get; }

    /// <summary>
    /// Ports 1 and 2 cannot be removed; from 3 upward they can.
    /// </summary>
    public bool CanRemove => Number > 2;

    /// <summary>
    /// For when Model.Number was changed directly; it does not re-announce CanRemove, which also
    /// depends on Number.
    /// </summary>
    public void UpdateNumber()
    {
        OnPropertyChanged(nameof(Number));
    }
}
