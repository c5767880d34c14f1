using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.SimData.DocumentViews.ViewModels;
using SDFInterfaces;

namespace Melnotro.SimData.DocumentViews.Model;

/// <summary>
/// What the histogram or plot dialog of a measurement edits: the new chart's name, units, plot,
/// axis, color, number of bins, and (for a plot) its X axis and the run parameters that filter
/// the values. The parameters come from the runs' infos ("name=value" items separated by commas).
/// </summary>
public class AddMeasHistoWindowModel
{
    public enum WindowMode
    {
        Histogram,
        Plot,
    }

    /// <summary>The color that stands for the chart's automatic color.</summary>
    public const uint DefaultColor = 8421504;

    public AddMeasHistoWindowModel(IMeasurement measurement, List<string> valueInfos, int plot, int axis, WindowMode mode)
    {
        Mode = mode;
        PlotName = measurement?.GetProperty_Name();
        Units = string.Empty;
        Plot = TotalPlots = plot;
        Axis = TotalAxes = axis;
        Color = DefaultColor;
        BinsNumber = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(valueInfos.Count)));

        var parameters = new List<KeyValuePair<string, List<string>>>();
        foreach (var info in valueInfos.Where(x => !string.IsNullOrEmpty(x)))
        {
            foreach (var item in info.Split(','))
            {
                var pair = item.Split(new[] { '=' }, 2);
                if (pair.Length != 2)
                    continue;
                var name = pair[0].Trim();
                var value = pair[1].Trim();
                var values = parameters.FirstOrDefault(x => x.Key == name).Value;
                if (values == null)
                    parameters.Add(new KeyValuePair<string, List<string>>(name, values = new List<string>()));
                if (!values.Contains(value))
                    values.Add(value);
            }
        }
        AvailableParameters = parameters.Select(x => new AddMeasHistoWindowParameter(x.Key, x.Value)).ToList();
        SelectedXAxis = AvailableParameters.FirstOrDefault()?.Name;
    }

    public WindowMode Mode { get; }

    public string PlotName { get; set; }

    public string Units { get; set; }

    public int Plot { get; set; }

    public int Axis { get; set; }

    public int TotalPlots { get; set; }

    public int TotalAxes { get; set; }

    public uint Color { get; set; }

    public int BinsNumber { get; set; }

    public string SelectedXAxis { get; set; }

    public List<AddMeasHistoWindowParameter> AvailableParameters { get; }
}
