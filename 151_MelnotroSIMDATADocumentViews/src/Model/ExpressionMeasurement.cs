using System;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.SimData.DocumentViews.Common;
using SDFInterfaces;

namespace Melnotro.SimData.DocumentViews.Model;

/// <summary>
/// One row of the measurement table: a measurement of the waves of one group, with one value per
/// run (column). Written from the table's view model, its printing and its view.
/// </summary>
public class ExpressionMeasurement : NotifyPropertyChangedBase
{
    /// <summary>The property the table's rows are grouped by.</summary>
    public const string GroupPropertyName = nameof(Group);

    /// <summary>One column of the table: the run's suffix as its header and the run's parameters.</summary>
    public class RunInfo
    {
        public string Header { get; set; }

        public string Info { get; set; }

        public RunInfo Copy() => new RunInfo { Header = Header, Info = Info };
    }

    /// <summary>One value of the row: the result of one run's measurement on its wave.</summary>
    public class ValueInfo : NotifyPropertyChangedBase
    {
        private bool selected;

        public IMeasurement Measurement { get; set; }

        public IPlottedWave Wave { get; set; }

        public double DoubleValue { get; set; }

        public string Value { get; set; }

        /// <summary>The run's parameters (its column's info).</summary>
        public string Info { get; set; }

        public bool Selected { get => selected; set => Set(ref selected, value); }

        public ValueInfo Copy() => new ValueInfo { Measurement = Measurement, Wave = Wave, DoubleValue = DoubleValue, Value = Value, Info = Info, Selected = Selected };
    }

    private readonly Action onUpdate;
    private bool selected;
    private bool inMonochromePrintMode;

    public ExpressionMeasurement(string name, string group, string groupName, int measNum, bool enabled, bool inChartMode, bool inMonochromePrintMode, Action onUpdate)
    {
        Name = name;
        Group = group;
        GroupName = groupName;
        MeasNum = measNum;
        Enabled = enabled;
        InChartMode = inChartMode;
        this.inMonochromePrintMode = inMonochromePrintMode;
        this.onUpdate = onUpdate;
    }

    public string Name { get; }

    public string Group { get; }

    public string GroupName { get; }

    public int MeasNum { get; }

    public bool Enabled { get; }

    public bool InChartMode { get; }

    public bool InMonochromePrintMode { get => inMonochromePrintMode; set => Set(ref inMonochromePrintMode, value); }

    public bool Selected { get => selected; set => Set(ref selected, value); }

    public ObservableCollectionEx<ValueInfo> Values { get; } = new ObservableCollectionEx<ValueInfo>();

    /// <summary>The selected value cell, if any.</summary>
    public ValueInfo SelectedValue => Values.FirstOrDefault(x => x.Selected);

    /// <summary>The value the row stands for: the selected one, else the first with a wave (an
    /// empty cell of a run the row has no wave for has none).</summary>
    private ValueInfo CurrentValue => SelectedValue ?? Values.FirstOrDefault(x => x.Wave != null);

    public IPlottedWave Wave => CurrentValue?.Wave;

    public IMeasurement Measurement => CurrentValue?.Measurement;

    /// <summary>
    /// Adds the run's value: the measurement's result as text (no value when it is disabled or
    /// not calculated). Selecting a value updates the owner (its statistics and commands).
    /// </summary>
    public void AddValue(IMeasurement measurement, IPlottedWave wave, RunInfo run)
    {
        var calculated = measurement.GetProperty_Enabled() && measurement.IsCalculated();
        var result = calculated ? measurement.GetResult() : double.NaN;
        var value = new ValueInfo
        {
            Measurement = measurement,
            Wave = wave,
            DoubleValue = result,
            Value = calculated ? MiscUtils.ValueToText(result) : MiscUtils.NoValue,
            Info = run?.Info,
        };
        value.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(ValueInfo.Selected) && value.Selected)
                onUpdate?.Invoke();
        };
        Values.Add(value);
    }

    public ExpressionMeasurement Copy()
    {
        var copy = new ExpressionMeasurement(Name, Group, GroupName, MeasNum, Enabled, InChartMode, InMonochromePrintMode, onUpdate) { Selected = Selected };
        copy.Values.AddRange(Values.Select(x => x.Copy()));
        return copy;
    }
}
