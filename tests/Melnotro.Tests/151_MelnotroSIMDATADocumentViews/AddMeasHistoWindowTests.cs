using System.Collections.Generic;
using System.Linq;
using Melnotro.SimData.DocumentViews.Model;
using Melnotro.SimData.DocumentViews.ViewModels;
using Xunit;

namespace Melnotro.Tests.SimDataDocumentViews
{
    /// <summary>
    /// The dialog that adds a plot or a histogram of a measurement's values (shown by the sim data
    /// panel's commands): what it offers from the runs' parameters and what the user's choices set.
    /// </summary>
    public class AddMeasHistoWindowTests
    {
        private static readonly List<string> RunInfos = new List<string> { "temp=27, r1=1k", "temp=27, r1=2k", "temp=85, r1=1k" };

        [Fact]
        public void APlotOffersTheRunsParametersAsXAxesAndFiltersAndTheXAxisIsNotFiltered()
        {
            var model = new AddMeasHistoWindowModel(Charts.Measurement("rise", 1), RunInfos, 2, 1, AddMeasHistoWindowModel.WindowMode.Plot);
            var dialog = new AddMeasHistoWindowViewModel(model);

            Assert.True(dialog.IsPlotWindow);
            Assert.Equal("rise", dialog.PlotName);
            Assert.Equal(new[] { "temp", "r1" }, dialog.AvailableXAxes);
            // The temperature is no filter; with it as X axis every filter is off at its first value.
            var r1 = Assert.Single(dialog.AvailableParameters);
            Assert.Equal(new[] { "All", "1k", "2k" }, r1.AvailableValues);
            Assert.Equal("temp", dialog.SelectedXAxis);
            Assert.False(r1.IsEnabled);
            Assert.Equal("1k", r1.SelectedValue);

            r1.IsEnabled = true;
            r1.SelectedValue = "2k";
            dialog.SelectedXAxis = "r1";
            Assert.Equal("r1", model.SelectedXAxis);
            Assert.False(r1.IsEnabled);
            Assert.Equal("All", r1.SelectedValue);

            // Back to the temperature: the filter shows the value chosen before.
            dialog.SelectedXAxis = "temp";
            Assert.Equal("2k", r1.SelectedValue);
        }

        [Fact]
        public void ChoosingTheNewPlotItemAddsThePlotAfterTheLast()
        {
            var model = new AddMeasHistoWindowModel(Charts.Measurement("rise", 1), RunInfos, 2, 1, AddMeasHistoWindowModel.WindowMode.Histogram);
            var dialog = new AddMeasHistoWindowViewModel(model);
            Assert.True(dialog.IsHistogramWindow);
            Assert.Equal(new[] { "1", "2", "New plot" }, dialog.AvailablePlotIndices);

            dialog.Plot = "New plot";

            Assert.Equal(3, model.Plot);
            Assert.Equal(3, model.TotalPlots);
            Assert.Equal(new[] { "1", "2", "3", "New plot" }, dialog.AvailablePlotIndices);

            dialog.BinsNumber = "many";
            dialog.BinsNumber = "12";
            Assert.Equal(12, model.BinsNumber);
        }
    }
}
