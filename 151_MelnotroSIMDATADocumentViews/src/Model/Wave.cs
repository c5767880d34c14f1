namespace Melnotro.SimData.DocumentViews.Model;

/// <summary>A source wave of the active chart, listed by name to be added to the chart.</summary>
public class Wave
{
    public string Name { get; set; }
}
