/*
 * Backs the dialog that adds a measurement as a plot or a histogram. Edits pass straight through
 * to the model, and each one raises a change notification. The plot and axis combos list the
 * existing indices plus a final "new" item. The chosen X axis controls which parameter rows are
 * enabled and what they show.
 */
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.SimData.DocumentViews.Model;
using Melnotro.SimData.DocumentViews.Properties;
using Melnotro.SimData.DocumentViews.Views;

namespace Melnotro.SimData.DocumentViews.ViewModels;

public class AddMeasHistoWindowViewModel : NotifyPropertyChangedBase
{
	private readonly AddMeasHistoWindowModel model;

	/// <summary>
	/// While this is set, Plot and Axis writes that arrive during the Insert calls are ignored.
	/// </summary>
	private bool suppressComboBox;

	public bool IsPlotWindow => model.Mode == AddMeasHistoWindowModel.WindowMode.Plot;
	public bool IsHistogramWindow => model.Mode == AddMeasHistoWindowModel.WindowMode.Histogram;
	public bool IsAxisComboEnabled => AvailableXAxes.Count > 1;
	public int MaxParamsHeight => AddMeasHistoWindow.MaxVisibleParams * AddMeasHistoWindow.ParamRowHeight;

	public string PlotName
	{
		get => model.PlotName;
		set
		{
			model.PlotName = value;
			OnPropertyChanged(nameof(PlotName));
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
	public string Plot
	{
		get => model.Plot.ToString();
		set
		{
			if (suppressComboBox)
			{
				return;
			}

			// The value is matched against the text of the last item, which is the "new" label.
			// For example, with TotalPlots 2 the list is "1","2",label. Choosing the label sets
			// TotalPlots to 3, inserts "3" before the label and selects "3".
			if (value == AvailablePlotIndices.LastOrDefault())
			{
				string plotIndex = (++model.TotalPlots).ToString();

				suppressComboBox = true;
				AvailablePlotIndices.Insert(AvailablePlotIndices.Count - 1, plotIndex);
				suppressComboBox = false;

				value = plotIndex;
			}

			// Text that is not a number leaves the model unchanged. The notification still fires,
			// so the view reads the current value back.
			if (int.TryParse(value, out int intValue))
			{
				model.Plot = intValue;
			}

			OnPropertyChanged(nameof(Plot));
		}
	}
	public string Axis
	{
		get => model.Axis.ToString();
		set
		{
			if (suppressComboBox)
			{
				return;
			}

			if (value == AvailableAxisIndices.LastOrDefault())
			{
				string axisIndex = (++model.TotalAxes).ToString();

				suppressComboBox = true;
				AvailableAxisIndices.Insert(AvailableAxisIndices.Count - 1, axisIndex);
				suppressComboBox = false;

				value = axisIndex;
			}

			if (int.TryParse(value, out int intValue))
			{
				model.Axis = intValue;
			}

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
	public string BinsNumber
	{
		get => model.BinsNumber.ToString();
		set
		{
			// As with Plot and Axis, an unparsable entry keeps the previous bin count.
			if (int.TryParse(value, out int intValue))
			{
				model.BinsNumber = intValue;
			}

			OnPropertyChanged(nameof(BinsNumber));
		}
	}
	public string SelectedXAxis
	{
		get => model.SelectedXAxis;
		set
		{
			model.SelectedXAxis = value;
			OnPropertyChanged(nameof(SelectedXAxis));

			// For temperature, every row is disabled and shows its stored value. Otherwise, only
			// the row named by the axis is forced to "All" without replacing its stored pick.
			bool isTemp = IsTemperature(value);

			foreach (var parameter in AvailableParameters)
			{
				if (isTemp)
				{
					parameter.SelectStoredValue();
					parameter.IsEnabled = false;
				}
				else if (parameter.Name == value)
				{
					parameter.SelectAllValues(store: false);
					parameter.IsEnabled = false;
				}
				else if (parameter.IsEnabled == false)
				{
					parameter.SelectStoredValue();
					parameter.IsEnabled = true;
				}
			}
		}
	}
	public ObservableCollectionEx<string> AvailablePlotIndices { get; }
	public ObservableCollectionEx<string> AvailableAxisIndices { get; }
	public ObservableCollectionEx<AddMeasHistoWindowParameter> AvailableParameters { get; }
	public ObservableCollectionEx<string> AvailableXAxes { get; }

	public AddMeasHistoWindowViewModel(AddMeasHistoWindowModel model)
	{
		this.model = model;

		AvailablePlotIndices = new ObservableCollectionEx<string>();
		using (AvailablePlotIndices.DeclareSuppressChangeEventsBlock())
		{
			for (int i = 1; i <= model.TotalPlots; ++i)
			{
				AvailablePlotIndices.Add(i.ToString());
			}

			AvailablePlotIndices.Add(Resources.AddMeasHistoWindow_Item_NewPlot);
		}

		AvailableAxisIndices = new ObservableCollectionEx<string>();
		using (AvailableAxisIndices.DeclareSuppressChangeEventsBlock())
		{
			for (int i = 1; i <= model.TotalAxes; ++i)
			{
				AvailableAxisIndices.Add(i.ToString());
			}

			AvailableAxisIndices.Add(Resources.AddMeasHistoWindow_Item_NewAxis);
		}

		// Do not allow user to add parameters based on Temperature, we use 'temp' for "Temperature Sweep" simulations.
		AvailableParameters = new(model.AvailableParameters.Where(x => !IsTemperature(x.Name)));

		// Unlike AvailableParameters, the axis list keeps the temperature entry.
		AvailableXAxes = new ObservableCollectionEx<string>(model.AvailableParameters.Select(x => x.Name));
		// Setting this through the property applies the row enabling rules from the start. An
		// empty list gives null, which IsTemperature treats as not temperature.
		SelectedXAxis = AvailableXAxes.FirstOrDefault();
	}

	/// <summary>
	/// The match ignores case, so "Temp" and "TEMP" also count.
	/// </summary>
	private bool IsTemperature(string var) => string.Equals(var, "temp", System.StringComparison.OrdinalIgnoreCase);
}
