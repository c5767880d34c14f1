using Melnotro.Controls.Wpf;

namespace Melnotro.SimData.DocumentViews.Model;

/// <summary>One statistics row of the selected measurement's values: its name and value text.</summary>
public class StatisticsModel : NotifyPropertyChangedBase
{
    private string value = string.Empty;

    public string Type { get; set; }

    public string Value { get => value; set => Set(ref this.value, value); }
}
