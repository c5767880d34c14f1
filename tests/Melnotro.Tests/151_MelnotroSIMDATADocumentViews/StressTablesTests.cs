/*
 * Checks how SmokeTableViewModel and SensitivityTableViewModel.UpdateParameterList turn a chart's
 * waves into table rows. The records are built by Charts.Record from maps of method name to
 * delegate, so each interface call answers from its map. The smoke test also covers
 * HideInvalidMeasurements, which re-filters the rows already read without another update call. The
 * sensitivity test covers the measurement name taken from the chart and the emptying on a null
 * chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.SimData.DocumentViews.ViewModels;
using SDFInterfaces;
using Xunit;

namespace Melnotro.Tests.SimDataDocumentViews
{
    /// <summary>
    /// The smoke (stress) and sensitivity tables the chart docks: the rows they read from the chart's
    /// first plot and the texts they show.
    /// </summary>
    public class StressTablesTests
    {
        /// <summary>
        /// Gives an ISmokeRecord for one component with a fixed parameter name and a 0.8 derating.
        /// The other values come from the arguments, and the delegates ignore their call arguments.
        /// </summary>
        private static IPlottedWave Smoke(string component, double value, double limit, double percentage, bool valid) =>
            Charts.Record<ISmokeRecord>(new Dictionary<string, Func<object[], object>>
            {
                ["GetComponentName"] = a => component,
                ["GetParameterName"] = a => "Pd",
                ["GetMeasuredValue"] = a => value,
                ["GetLimit"] = a => limit,
                ["GetDerating"] = a => 0.8,
                ["GetPercentage"] = a => percentage,
                ["IsMeasurementValid"] = a => valid,
            });

        [Fact]
        public void TheSmokeTableHidesInvalidMeasurementsWhenAsked()
        {
            // The plain wave in the middle is no ISmokeRecord and yields no row, so only the three
            // components appear.
            var chart = Charts.Chart("Smoke",
                Smoke("R1", 0.125, 0.25, 62.5, true),
                Charts.Wave("v(out)", "", ""),
                Smoke("R2", 0.5, 0.25, double.NaN, true),
                Smoke("Q1", 1, 2, 50, false));
            var table = new SmokeTableViewModel();

            table.UpdateParameterList(chart);
            Assert.Equal(new[] { "R1", "R2", "Q1" }, table.Parameters.Select(x => x.Component));
            var r1 = table.Parameters[0];
            // 0.125 reads "125.0m", and the 0.8 derating shows as "80%". A 62.5 percentage keeps
            // two decimals.
            Assert.Equal("125.0m", r1.ValueString);
            Assert.Equal("80%", r1.DeratingString);
            Assert.Equal("62.50%", r1.PercentageString);
            Assert.Equal("-", table.Parameters[1].PercentageString);

            // Setting the flag filters at once. Q1, reported invalid, is dropped, and so is R2
            // with its NaN percentage, leaving R1.
            table.HideInvalidMeasurements = true;
            Assert.Equal("R1", Assert.Single(table.Parameters).Component);
        }

        [Fact]
        public void TheSensitivityTableReadsTheRecordsAndTheMeasurementOfTheFirstPlot()
        {
            // The chart's name becomes the table's measurement name.
            var chart = Charts.Chart("rise(v(out))",
                Charts.Record<ISensitivityRecord>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetParameterName"] = a => "r1",
                    ["GetAbsoluteSensitivity"] = a => 0.002,
                    ["GetAbsoluteSensitivityPercentage"] = a => double.PositiveInfinity,
                    ["GetRelativeDeviation"] = a => 12.3456,
                    ["IsRelativeDeviationPercent"] = a => true,
                }));
            var table = new SensitivityTableViewModel();

            table.UpdateParameterList(chart);

            Assert.Equal("rise(v(out))", table.MeasurementName);
            var r1 = Assert.Single(table.Parameters);
            Assert.Equal("r1", r1.Name);
            // 0.002 reads "2.000m". Infinity falls back to double's own text, and 12.3456 with the
            // percent flag rounds to "12.35%".
            Assert.Equal("2.000m", r1.AbsValueString);
            Assert.Equal(double.PositiveInfinity.ToString(), r1.AbsValuePercentageString);
            Assert.Equal("12.35%", r1.RelDeviationString);

            // A null chart clears the rows and sets the name to the empty string.
            table.UpdateParameterList(null);
            Assert.Empty(table.Parameters);
            Assert.Equal(string.Empty, table.MeasurementName);
        }
    }
}
