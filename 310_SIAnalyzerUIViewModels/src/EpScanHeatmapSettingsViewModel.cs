/*
 * Holds the colour range of a heatmap drawn over the nets of a selected item. Update stores the
 * item and recomputes Min, Max and the default slider range for the current heatmap type. The
 * slider properties and the typed value properties share the same startValue/endValue fields. Both
 * paths validate against Min/Max and each other through INotifyDataErrorInfo. Only valid typed
 * values, a heatmap type change or a colour-focus change raise OnUpdateHeatmapSettings. Update
 * must run before the heatmap type changes, because UpdateMinMax reads the selected item.
 */
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.UI.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

namespace SIAnalyzer.UI.ViewModels;

public class EpScanHeatmapSettingsViewModel : NotifyPropertyChangedBase, INotifyDataErrorInfo
{
    /// <summary>
    /// A key exists only while its list is non-empty: ClearErrors removes the whole key and
    /// AddError creates it together with its first message. That is why HasErrors can just test for
    /// any key.
    /// </summary>
    private readonly Dictionary<string, List<string>> errorsByPropertyName = new();
    private double endValue;

    private double endValueSlider;
    private double max;
    private double min;
    private HeatMapType selectedHeatmapType;
    private IEpScanPanelItemViewModel selectedItem;
    private double startValue;
    private double startValueSlider;
    private ICommand updateHeatmapSettingsCommand;
    private bool isColorFocusOnResults = true;

    public EpScanHeatmapSettingsViewModel(NormalEpScanPanelViewModel mainPanelViewModel)
    {
        MainPanelViewModel = mainPanelViewModel;
    }

    /// <summary>
    /// Returns null for an empty name or for a property with no recorded errors; otherwise it
    /// returns the live error list.
    /// </summary>
    public IEnumerable GetErrors(string propertyName)
    {
        if (string.IsNullOrEmpty(propertyName))
        {
            return null;
        }

        if (!errorsByPropertyName.TryGetValue(propertyName, out var errors))
        {
            return null;
        }

        return errors;
    }

    public bool GetHasErrors(string propertyName)
    {
        return errorsByPropertyName.ContainsKey(propertyName) &&
               errorsByPropertyName[propertyName].Any();
    }

    public bool HasErrors => errorsByPropertyName.Any();
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    public ICommand UpdateHeatmapRangeCommand => updateHeatmapSettingsCommand ??=
        new SimpleCommand(UpdateHeatmapSettings);

    public NormalEpScanPanelViewModel MainPanelViewModel { get; }

    public HeatMapType SelectedHeatmapType
    {
        get => selectedHeatmapType;
        set
        {
            if (Set(ref selectedHeatmapType, value))
            {
                UpdateMinMax();
                UpdateHeatmapSettings();
            }
        }
    }

    public double Min
    {
        get => min;
        private set => Set(ref min, value);
    }

    public double Max
    {
        get => max;
        private set => Set(ref max, value);
    }

    /// <summary>
    /// Dragging moves the typed start value with it. Both properties are validated, but no heatmap
    /// update is raised from here.
    /// </summary>
    public double StartValueSlider
    {
        get => startValueSlider;
        set
        {
            startValueSlider = value;
            OnPropertyChanged(nameof(StartValueSlider));
            startValue = value;

            OnSliderUpdated();
        }
    }

    public double EndValueSlider
    {
        get => endValueSlider;
        set
        {
            endValueSlider = value;
            OnPropertyChanged(nameof(EndValueSlider));
            endValue = value;

            OnSliderUpdated();
        }
    }

    /// <summary>
    /// A typed value is validated first and reaches the sliders and the heatmap only through
    /// OnValueUpdated.
    /// </summary>
    public double StartValue
    {
        get => startValue;
        set
        {
            startValue = value;
            OnPropertyChanged(nameof(StartValue));

            OnValueUpdated();
        }
    }

    public double EndValue
    {
        get => endValue;
        set
        {
            endValue = value;
            OnPropertyChanged(nameof(EndValue));

            OnValueUpdated();
        }
    }

    /// <summary>
    /// Midpoint of the current range, for example 40 and 60 give 50.
    /// </summary>
    public double CenterValue => (StartValue + EndValue) / 2;

    public bool IsColorFocusOnResults
    {
        get => isColorFocusOnResults;
        set
        {
            if (Set(ref isColorFocusOnResults, value))
            {
                UpdateHeatmapSettings();
            }
        }
    }

    public event EventHandler OnUpdateHeatmapSettings;

    public void Update(IEpScanPanelItemViewModel newSelectedItem)
    {
        selectedItem = newSelectedItem;

        UpdateMinMax();
    }

    /// <summary>
    /// Impedance example: lower bounds 45 and 40 with measured impedances 42 and 38 give Min 38,
    /// and the slider starts at 40. The start slider is set before the end slider, so the first
    /// validation may briefly compare against the old end value. With no nets, LINQ Min/Max throw
    /// InvalidOperationException.
    /// </summary>
    private void UpdateMinMax()
    {
        switch (SelectedHeatmapType)
        {
            case HeatMapType.Impedance:
                Min = selectedItem.GetAllContainedNets().Select(n => n.GetActualImpedanceConstraint().LowerBoundary)
                    .Concat(selectedItem.GetAllContainedNets()
                        .Select(n => n.ProcessedResult.ImpedanceOfLongestSection.Impedance)).Min();
                Max = selectedItem.GetAllContainedNets().Select(n => n.GetActualImpedanceConstraint().UpperBoundary)
                    .Concat(selectedItem.GetAllContainedNets()
                        .Select(n => n.ProcessedResult.ImpedanceOfLongestSection.Impedance)).Max();
                StartValueSlider = selectedItem.GetAllContainedNets()
                    .Select(n => n.GetActualImpedanceConstraint().LowerBoundary).Min();
                EndValueSlider = selectedItem.GetAllContainedNets()
                    .Select(n => n.GetActualImpedanceConstraint().UpperBoundary).Max();

                break;
            case HeatMapType.Delay:
                Min = 0;
                // MaxDelaySec is scaled by 1e12, converting seconds to picoseconds, so 1e-10 s
                // becomes 100.
                Max = selectedItem.GetAllContainedNets().Select(n => n.GetActualDelayConstraint())
                    .Concat(selectedItem.GetAllContainedNets().Select(n => n.ProcessedResult.MaxDelaySec * 1e12))
                    .Max();
                StartValueSlider = 0;
                EndValueSlider = selectedItem.GetAllContainedNets().Select(n => n.GetActualDelayConstraint()).Max();
                break;
        }
    }

    private void UpdateHeatmapSettings()
    {
        OnUpdateHeatmapSettings?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Both sides are revalidated because moving one bound can create or resolve an ordering error
    /// on the other.
    /// </summary>
    private void OnSliderUpdated()
    {
        OnPropertyChanged(nameof(StartValue));
        OnPropertyChanged(nameof(EndValue));
        OnPropertyChanged(nameof(CenterValue));
        ValidateStartValue();
        ValidateEndValue();
    }

    private void OnValueUpdated()
    {
        OnPropertyChanged(nameof(CenterValue));
        ValidateStartValue();
        ValidateEndValue();

        // While either value is invalid, the sliders stay at the last valid range and no heatmap
        // update is raised. For example, End 250 with Max 200 is rejected this way.
        if (!GetHasErrors(nameof(StartValue)) && !GetHasErrors(nameof(EndValue)))
        {
            startValueSlider = startValue;
            OnPropertyChanged(nameof(StartValueSlider));

            endValueSlider = endValue;
            OnPropertyChanged(nameof(EndValueSlider));

            UpdateHeatmapSettings();
        }
    }

    /// <summary>
    /// Stale messages are cleared first, so a value can end up with zero, one or both messages.
    /// Bounds are shown with one decimal in invariant culture, for example 37.24 becomes "37.2".
    /// </summary>
    private void ValidateStartValue()
    {
        ClearErrors(nameof(StartValue));

        if (StartValue < Min || StartValue > Max)
        {
            AddError(nameof(StartValue), string.Format(Resource.EpScanPanelForm_StartValueMustBeBetweenMinAndMax,
                Min.ToString("0.0", CultureInfo.InvariantCulture), Max.ToString("0.0", CultureInfo.InvariantCulture)));
        }

        if (StartValue > EndValue)
        {
            AddError(nameof(StartValue), Resource.EpScanPanelForm_StartValueMustBeLessThanEndValue);
        }
    }

    private void ValidateEndValue()
    {
        ClearErrors(nameof(EndValue));

        if (EndValue < Min || EndValue > Max)
        {
            AddError(nameof(EndValue), string.Format(Resource.EpScanPanelForm_EndValueMustBeBetweenMinAndMax,
                Min.ToString("0.0", CultureInfo.InvariantCulture), Max.ToString("0.0", CultureInfo.InvariantCulture)));
        }

        if (EndValue < StartValue)
        {
            AddError(nameof(EndValue), Resource.EpScanPanelForm_EndValueMustBeGreaterThanStartValue);
        }
    }

    private void OnErrorsChanged(string propertyName)
    {
        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Duplicate messages are ignored and raise no ErrorsChanged.
    /// </summary>
    private void AddError(string propertyName, string error)
    {
        if (!errorsByPropertyName.ContainsKey(propertyName))
        {
            errorsByPropertyName[propertyName] = new List<string>();
        }

        if (!errorsByPropertyName[propertyName].Contains(error))
        {
            errorsByPropertyName[propertyName].Add(error);
            OnErrorsChanged(propertyName);
        }
    }

    /// <summary>
    /// ErrorsChanged fires only when errors were actually present.
    /// </summary>
    private void ClearErrors(string propertyName)
    {
        if (errorsByPropertyName.ContainsKey(propertyName))
        {
            errorsByPropertyName.Remove(propertyName);
            OnErrorsChanged(propertyName);
        }
    }
}
