/*
 * Wraps a measurement parameter: Value goes through a DefValueStringViewModel over the model's
 * value, while SelectedValue, used for picking from ValuesList, reads ActualValue and writes Value
 * on that same model object.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class MeasurementParameterViewModel : NotifyPropertyChangedBase
{
    private readonly MeasurementParameter model;
    public MeasurementParameterViewModel(MeasurementParameter model)
    {
        this.model = model;
        Value = new DefValueStringViewModel(model.Value);
    }

    public string Name => model.Name;
    public DefValueStringViewModel Value { get; }
    public List<string> ValuesList => model.ValuesList;

    public string SelectedValue
    {
        get => this.model.Value.ActualValue;
        set => this.model.Value.Value = value;
    }

    /// <summary>
    /// False when ValuesList is null, because the lifted comparison with null yields false.
    /// </summary>
    public bool IsValuesList => model.ValuesList?.Count > 0;
}
