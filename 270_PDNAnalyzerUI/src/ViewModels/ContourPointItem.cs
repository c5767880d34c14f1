/*
 * Holds a number clamped into a fixed range set at construction. Property-change notification and
 * the ValueChanged event fire only when SetAndNotify reports a change. For example, with min 0 and
 * max 10, setting 15 stores 10.
 */
using Melnotro.Data.Dimensional.Wpf.Abstracts;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.UI.ViewModels.ViewModelItems;
using PDNAnalyzer.UI.ViewModels.VoltageDependentComponentsViewModels;

namespace PDNAnalyzer.UI.ViewModels;

public class ContourPointItem : ObservableObject
{
    private readonly double minValue;
    private readonly double maxValue;
    private double value;

    public ContourPointItem(
        double value,
        VoltageHeatmapDisplayMode voltageHeatmapDisplayMode,
        double minValue,
        double maxValue)
    {
        // The bounds must be assigned before Value. Otherwise both are still 0 and the initial
        // value would be clamped to 0.
        this.minValue = minValue;
        this.maxValue = maxValue;
        Value = value;
        VoltageHeatmapDisplayMode = voltageHeatmapDisplayMode;
    }

    public event EventHandler ValueChanged;

    public VoltageHeatmapDisplayMode VoltageHeatmapDisplayMode { get; set; }

    public double Value
    {
        get => value;
        set
        {
            var valueToSet = value;

            if (valueToSet < minValue)
                valueToSet = minValue;
            if (valueToSet > maxValue)
                valueToSet = maxValue;

            // Clamping happens first, so setting 12 and then 15 against max 10 stores 10 once and
            // raises ValueChanged only for the first set.
            if (SetAndNotify(ref this.value, valueToSet))
                OnValueChanged();
        }
    }

    protected virtual void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
}
