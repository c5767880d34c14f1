namespace Melnotro.Common.Dialogs.Common.Enums
{
    /// <summary>The units a dialog shows lengths in; the schematic dialogs call the metric units SI.</summary>
    public enum Units
    {
        Metric,
        Imperial,
        SI = Metric,
    }
}
