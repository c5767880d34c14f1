/*
 * Wraps a sensitivity group: Deviation is wrapped once in a DefValueStringViewModel over the
 * model's deviation, Enabled passes through with notification, and Type's display text is computed
 * on first read and then cached.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class SensitivityGroupViewModel : NotifyPropertyChangedBase
{
    private readonly SensitivityGroup model;
    private string type;
    public SensitivityGroupViewModel(SensitivityGroup model)
    {
        this.model = model;
        Deviation = new DefValueStringViewModel(model.Deviation);
    }

    public string Type => type ??= model.Type.GetDisplayValue();
    public DefValueStringViewModel Deviation { get; }

    public bool Enabled
    {
        get => model.Enabled;
        set
        {
            model.Enabled = value;
            OnPropertyChanged(nameof(Enabled));
        }
    }
}
