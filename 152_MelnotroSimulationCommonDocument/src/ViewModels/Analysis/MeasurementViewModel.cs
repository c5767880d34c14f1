/*
 * Wraps a measurement and keeps its parameter list matched to its type. On construction, stored
 * parameters take their default values and value lists from the type's defaults supplied by
 * ExternalDllsHelper, or the defaults are taken whole when nothing is stored. Changing Type swaps
 * Model.Parameters for a list cached per type, so edits made under one type come back when the
 * user returns to it.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class MeasurementViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// Maps type name, ignoring case, to the very list objects assigned to Model.Parameters, so
    /// edits persist across type switches.
    /// </summary>
    private Dictionary<string, List<MeasurementParameter>> storedParametersByType;
    public MeasurementViewModel(Measurement model)
    {
        Model = model;
        InitParameters();
    }

    public Measurement Model { get; }

    public bool Enabled
    {
        get => Model.Enabled;
        set
        {
            Model.Enabled = value;
            OnPropertyChanged(nameof(Enabled));
        }
    }

    public string Name
    {
        get => Model.Name;
        set
        {
            Model.Name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    public string Type
    {
        get => Model.Type;
        set
        {
            Model.Type = value;
            OnPropertyChanged(nameof(Type));
            UpdateParameters();
        }
    }

    public ObservableCollectionEx<MeasurementParameterViewModel> Parameters { get; private set; }

    private void InitParameters()
    {
        List<MeasurementParameter> supportedParameters = ExternalDllsHelper.GetDeafultMeasurementParameters(Type);
        if (Model.Parameters.Count == 0)
            Model.Parameters = supportedParameters;
        else
        {
            foreach (MeasurementParameter param in Model.Parameters)
            {
                // Stored parameters with no default of the same name stay untouched, and defaults
                // missing from the stored list are not added.
                MeasurementParameter deafultParam = supportedParameters.Find(x => string.Equals(x.Name, param.Name, System.StringComparison.OrdinalIgnoreCase));
                if (deafultParam != null)
                {
                    param.Value.DefaultValue = deafultParam.Value.DefaultValue;
                    param.ValuesList = deafultParam.ValuesList;
                }
            }
        }
        this.Parameters = new ObservableCollectionEx<MeasurementParameterViewModel>(Model.Parameters.Select(x => new MeasurementParameterViewModel(x)));
        this.storedParametersByType = new Dictionary<string, List<MeasurementParameter>>(System.StringComparer.OrdinalIgnoreCase) { { this.Type, Model.Parameters } };
    }

    private void UpdateParameters()
    {
        // Example: type A, then B, then A again; B's defaults are fetched once, and the return to
        // A reuses A's list with its edits.
        if (!this.storedParametersByType.TryGetValue(this.Type, out List<MeasurementParameter> stored))
        {
            stored = ExternalDllsHelper.GetDeafultMeasurementParameters(this.Type);
            this.storedParametersByType.Add(this.Type, stored);
        }

        this.Model.Parameters = stored;
        // A new collection replaces the old one, so the explicit Parameters notification is what
        // makes bindings pick it up.
        this.Parameters = new ObservableCollectionEx<MeasurementParameterViewModel>(Model.Parameters.Select(x => new MeasurementParameterViewModel(x)));
        this.OnPropertyChanged(nameof(this.Parameters));
    }
}
