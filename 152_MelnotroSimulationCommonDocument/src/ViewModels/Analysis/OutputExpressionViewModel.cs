/*
 * Edits one output expression of a plot: text, name, units, axis and color pass straight to the
 * model, and its measurements are shown as MeasurementViewModels. The model's Plot is zero-based
 * while PlotString holds the one-based text of the plot dropdown, and each setter keeps the other
 * in step. AvailablePlotIndices lists 1 to totalPlots followed by a new-plot entry, and
 * OnPlotDropDownClosed turns choosing that last entry into a new plot number.
 */
using Melnotro.Controls.Wpf;
using SDFInterfaces;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class OutputExpressionViewModel : NotifyPropertyChangedBase
{
    private readonly OutputExpression model;
    private string plotString;
    /// <summary>
    /// Starts at 1, so before any UpdateTotalPlots call the dropdown offers 1 and the new-plot
    /// entry.
    /// </summary>
    private int totalPlots = 1;
    public OutputExpressionViewModel(OutputExpression model)
    {
        this.model = model;
        this.Measurements = new ObservableCollectionEx<MeasurementViewModel>();
        this.Measurements.AddRangeSuppressChangeEvents(model.Measurements.Select(x => new MeasurementViewModel(x)));
        this.plotString = (model.Plot + 1).ToString();
        this.AvailablePlotIndices = new ObservableCollectionEx<string>();
        UpdateAvailablePlots();
    }

    public bool Enabled
    {
        get => model.Enabled;
        set
        {
            model.Enabled = value;
            OnPropertyChanged(nameof(Enabled));
        }
    }

    public string ExpressionX
    {
        get => model.ExpressionX;
        set
        {
            model.ExpressionX = value;
            OnPropertyChanged(nameof(ExpressionX));
        }
    }

    public string ExpressionY
    {
        get => model.ExpressionY;
        set
        {
            model.ExpressionY = value;
            OnPropertyChanged(nameof(ExpressionY));
        }
    }

    public string Name
    {
        get => model.Name;
        set
        {
            model.Name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    public string Units
    {
        get => model.Units;
        set
        {
            model.Units = value;
            OnPropertyChanged(nameof(Units));
        }
    }

    public int Plot
    {
        get => model.Plot;
        set
        {
            model.Plot = value;
            // Assigned to the field directly rather than through PlotString, so the parse path is
            // not re-entered.
            this.plotString = (value + 1).ToString();
            OnPropertyChanged(nameof(Plot));
            OnPropertyChanged(nameof(PlotString));
        }
    }

    public string PlotString
    {
        get => plotString;
        set
        {
            Set(ref plotString, value, nameof(PlotString));
            // Text that is not an integer stays in PlotString but leaves model.Plot as it was.
            // Example: 3 sets model.Plot to 2.
            if (int.TryParse(value, out int plot))
            {
                model.Plot = plot - 1;
                OnPropertyChanged(nameof(Plot));
            }
        }
    }

    public int Axis
    {
        get => model.Axis;
        set
        {
            model.Axis = value;
            OnPropertyChanged(nameof(Axis));
        }
    }

    public uint Color
    {
        get => model.Color;
        set
        {
            model.Color = value;
            OnPropertyChanged(nameof(Color));
        }
    }

    public bool ShowMeasurements => Utils.MeasurementEnabledOption;

    public ObservableCollectionEx<MeasurementViewModel> Measurements { get; }
    public ObservableCollectionEx<string> AvailablePlotIndices { get; }

    public OutputExpression Source => model;

    public TExpressionData GetExpressionData()
    {
        return new TExpressionData
        {
            ExpressionX = ExpressionX,
            ExpressionY = ExpressionY,
            Name = Name,
            Units = Units,
            PlotIndex = Plot,
            AxisIndex = Axis,
            Color = Color,
        };
    }

    public void SetExpressionData(TExpressionData data)
    {
        // Assigned through the properties so each raises its notification, and Plot also refreshes
        // PlotString.
        ExpressionX = data.ExpressionX;
        ExpressionY = data.ExpressionY;
        Name = data.Name;
        Units = data.Units;
        Plot = data.PlotIndex;
        Axis = data.AxisIndex;
        Color = data.Color;
    }

    /// <summary>
    /// Builds new MeasurementViewModels, each of which re-runs its parameter setup against its
    /// model, then raises one Measurements notification after the rebuild.
    /// </summary>
    public void UpdateMeasurements()
    {
        using (Measurements.DeclareSuppressChangeEventsBlock())
        {
            Measurements.Clear();
            Measurements.AddRange(model.Measurements.Select(x => new MeasurementViewModel(x)));
        }
        OnPropertyChanged(nameof(Measurements));
    }

    public void UpdateTotalPlots(int totalPlots)
    {
        // An unchanged count skips the rebuild; the current PlotString is left as it is either
        // way.
        if (totalPlots == this.totalPlots)
            return;

        this.totalPlots = totalPlots;
        UpdateAvailablePlots();
    }

    private void UpdateAvailablePlots()
    {
        using (AvailablePlotIndices.DeclareSuppressChangeEventsBlock())
        {
            AvailablePlotIndices.Clear();
            // Example: totalPlots 2 gives 1, 2 and then the new-plot entry.
            for (int i = 1; i <= totalPlots; i++)
                AvailablePlotIndices.Add(i.ToString());
            AvailablePlotIndices.Add(Resources.AddExpressionWindow_Item_NewPlot);
        }
    }

    public void OnPlotDropDownClosed(out bool plotAdded)
    {
        // Only the last entry, the new-plot item, adds a plot; any other choice reports plotAdded
        // false and changes nothing.
        if (PlotString != AvailablePlotIndices.LastOrDefault())
        {
            plotAdded = false;
            return;
        }

        // Example: with totalPlots 2 and the new-plot item chosen, totalPlots becomes 3, 3 is
        // inserted before the new-plot item, and setting PlotString to 3 sets model.Plot to 2.
        totalPlots++;
        string newPlotString = totalPlots.ToString();
        AvailablePlotIndices.Insert(AvailablePlotIndices.Count - 1, newPlotString);
        PlotString = newPlotString;
        plotAdded = true;
    }
}
