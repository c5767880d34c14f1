/*
 * Wraps a SpiceOption: name, description, default and allowed values come from the model's Info,
 * and only Value can be edited.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class SpiceOptionViewModel : NotifyPropertyChangedBase
{
    private SpiceOption model;
    public SpiceOptionViewModel(SpiceOption model)
    {
        this.model = model;
    }

    public string Name => model.Info.Name;
    public string Description => model.Info.Description;
    public object Value
    {
        get => model.Value;
        set
        {
            // A boxed int -1 is ignored, leaving model.Value unchanged and sending no
            // notification; -1 of another type, such as long, still goes through.
            if (value is int intValue && intValue == -1)
                return;
            model.Value = value;
            OnPropertyChanged(nameof(Value));
        }
    }
    public object DefaultValue => model.Info.DefaultValue;

    public string[] ValuesList => model.Info.ValuesList;

}
