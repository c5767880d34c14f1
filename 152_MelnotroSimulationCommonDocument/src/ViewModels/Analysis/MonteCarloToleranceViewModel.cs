/*
 * Wraps a tolerance parameter, passing Enabled and Value through to the model with change
 * notification. Type's display text is computed on first read and cached in the type field, so a
 * later change to the model's type is not shown.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class MonteCarloToleranceViewModel : NotifyPropertyChangedBase
{
    private ToleranceParameter model;
    private string type;

    public MonteCarloToleranceViewModel(ToleranceParameter model)
    {
        this.model = model;
    }

    public string Type => type ??= model.Type.GetDisplayValue();

    public bool Enabled
    {
        get => model.Enabled;
        set
        {
            model.Enabled = value;
            OnPropertyChanged(nameof(Enabled));
        }
    }

    public RelativePercentValue Value
    {
        get => model.Value;
        set
        {
            model.Value = value;
            OnPropertyChanged(nameof(Value));
        }
    }
}
