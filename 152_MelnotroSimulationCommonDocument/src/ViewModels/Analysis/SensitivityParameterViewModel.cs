/*
 * Wraps one sensitivity parameter for editing: Name and Enabled are written straight to the model
 * with notification, Deviation is wrapped over the model's deviation, and AvailableParameters is
 * built from the list given at construction.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class SensitivityParameterViewModel : NotifyPropertyChangedBase
{
    private readonly SensitivityParameter model;
    public SensitivityParameterViewModel(SensitivityParameter model, List<string> availableParameters)
    {
        this.model = model;
        Deviation = new DefValueStringViewModel(model.Deviation);
        this.AvailableParameters = new ObservableCollectionEx<string>(availableParameters);
    }

    /// <summary>
    /// Gives callers the model object these properties edit.
    /// </summary>
    public SensitivityParameter Source => model;

    public bool Enabled
    {
        get => model.Enabled;
        set
        {
            model.Enabled = value;
            OnPropertyChanged(nameof(Enabled));
        }
    }

    public string Name
    {
        get => model.Name;
        set
        {
            // The name is not checked against AvailableParameters.
            model.Name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    public DefValueStringViewModel Deviation { get; }

    public ObservableCollectionEx<string> AvailableParameters { get; }
}
