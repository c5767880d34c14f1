/*
 * Builds charts with the Charts helpers and feeds them to
 * ExpressionMeasurementTableViewModel.UpdateMeasurementsList, then checks the run columns in
 * ExpressionMeasurementRunInfo and the rows in ExpressionMeasurements. Each test builds its own
 * table, so no state carries over between tests. The rows exist only after UpdateMeasurementsList
 * has run. A second call with false merges into the rows already built, while a call with true
 * rebuilds them. The selection test then drives the selection methods over the same rows and
 * counts the OnUpdate notifications they raise.
 */
using System.Linq;
using Melnotro.SimData.DocumentViews.Model;
using Melnotro.SimData.DocumentViews.ViewModels;
using Xunit;

namespace Melnotro.Tests.SimDataDocumentViews
{
    /// <summary>
    /// The measurement table of a chart (the sim data panel's and the one the chart docks): its rows
    /// grouped by wave, a column per run, and the selection rules of its rows.
    /// </summary>
    public class MeasurementTableTests
    {
        [Fact]
        public void RunsOfAWaveShareOneRowWithAColumnPerRun()
        {
            // Each wave name ends in its run tag, and the group name drops it, so both waves fall
            // under "v(out)". The shown run info also loses its leading "x: time, " part.
            var chart = Charts.Chart("Plot",
                Charts.Wave("v(out)#1", "#1", "x: time, temp=27, r1=1k", Charts.Measurement("rise", 0.0015)),
                Charts.Wave("v(out)#2", "#2", "x: time, temp=27, r1=2k", Charts.Measurement("rise", 0.002)));
            var table = new ExpressionMeasurementTableViewModel();

            // True asks for a full rebuild; the partial test below passes false.
            table.UpdateMeasurementsList(chart, true);

            Assert.Equal(new[] { "1", "2" }, table.ExpressionMeasurementRunInfo.Select(x => x.Header));
            Assert.Equal(new[] { "temp=27, r1=1k", "temp=27, r1=2k" }, table.ExpressionMeasurementRunInfo.Select(x => x.Info));
            // With run columns the expand button shows; with only the one "Value" column it does
            // not.
            Assert.True(table.ShowExpandButton);
            var row = Assert.Single(table.ExpressionMeasurements);
            Assert.Equal("rise", row.Name);
            Assert.Equal("v(out)", row.GroupName);
            // Values are formatted with three decimals and an engineering suffix, so 0.0015 reads
            // "1.500m". DoubleValue keeps the raw number.
            Assert.Equal(new[] { "1.500m", "2.000m" }, row.Values.Select(x => x.Value));
            Assert.Equal(new[] { 0.0015, 0.002 }, row.Values.Select(x => x.DoubleValue));
        }

        [Fact]
        public void AWaveOfALaterRunOnlyHasItsValueUnderThatRunsColumn()
        {
            // Run 2 has a wave, v(in), that run 1 lacks.
            var chart = Charts.Chart("Plot",
                Charts.Wave("v(out)#1", "#1", "", Charts.Measurement("rise", 1)),
                Charts.Wave("v(out)#2", "#2", "", Charts.Measurement("rise", 2)),
                Charts.Wave("v(in)#2", "#2", "", Charts.Measurement("rise", 5)));
            var table = new ExpressionMeasurementTableViewModel();

            table.UpdateMeasurementsList(chart, true);

            Assert.Equal(new[] { "1", "2" }, table.ExpressionMeasurementRunInfo.Select(x => x.Header));
            var row = Assert.Single(table.ExpressionMeasurements, x => x.GroupName == "v(in)");
            // The run 1 cell of the v(in) row has no measurement and shows "-". The 5 needs no
            // suffix and reads "5.000".
            Assert.Equal(new[] { "-", "5.000" }, row.Values.Select(x => x.Value));
        }

        [Fact]
        public void WavesWithoutRunsEachGetTheirOwnRowsUnderOneValueColumn()
        {
            // Neither wave has a run tag, and both have the same name.
            var chart = Charts.Chart("Plot",
                Charts.Wave("v(out)", "", "", Charts.Measurement("max", 5)),
                Charts.Wave("v(out)", "", "", Charts.Measurement("max", 3, enabled: false)));
            var table = new ExpressionMeasurementTableViewModel();

            table.UpdateMeasurementsList(chart, true);

            Assert.Equal("Value", Assert.Single(table.ExpressionMeasurementRunInfo).Header);
            Assert.False(table.ShowExpandButton);
            // The two rows have the same GroupName but different Group objects, one per wave.
            Assert.Equal(2, table.ExpressionMeasurements.Select(x => x.Group).Distinct().Count());
            Assert.Equal("5.000", table.ExpressionMeasurements[0].Values.Single().Value);
            // A disabled measurement has no value.
            Assert.False(table.ExpressionMeasurements[1].Enabled);
            Assert.Equal("-", table.ExpressionMeasurements[1].Values.Single().Value);
        }

        [Fact]
        public void APartialUpdateKeepsTheRowsValuesAndAddsOnlyNewRuns()
        {
            var table = new ExpressionMeasurementTableViewModel();
            // The first, full update creates the rise row with run 1's value.
            table.UpdateMeasurementsList(Charts.Chart("Plot",
                Charts.Wave("v(out)#1", "#1", "", Charts.Measurement("rise", 1))), true);

            // False merges this chart into the rows already shown rather than rebuilding them.
            table.UpdateMeasurementsList(Charts.Chart("Plot",
                Charts.Wave("v(out)#1", "#1", "", Charts.Measurement("rise", 7)),
                Charts.Wave("v(out)#2", "#2", "", Charts.Measurement("rise", 2))), false);

            Assert.Equal(new[] { "1", "2" }, table.ExpressionMeasurementRunInfo.Select(x => x.Header));
            // Run 1 still reads "1.000" although the new chart carries 7; only the new run 2
            // column took its value.
            Assert.Equal(new[] { "1.000", "2.000" }, Assert.Single(table.ExpressionMeasurements).Values.Select(x => x.Value));

            // Without a chart the table is emptied to its one value column.
            table.UpdateMeasurementsList(null, true);
            // A null chart with true clears every row.
            Assert.Empty(table.ExpressionMeasurements);
            Assert.Equal("Value", Assert.Single(table.ExpressionMeasurementRunInfo).Header);
        }

        [Fact]
        public void ShiftSelectsTheRangeFromTheLastClickedRowAndCtrlTogglesOneRow()
        {
            // Four measurements in each of two runs give four rows of two values each.
            var chart = Charts.Chart("Plot",
                Charts.Wave("a#1", "#1", "", Charts.Measurement("m0", 1), Charts.Measurement("m1", 1), Charts.Measurement("m2", 1), Charts.Measurement("m3", 1)),
                Charts.Wave("a#2", "#2", "", Charts.Measurement("m0", 2), Charts.Measurement("m1", 2), Charts.Measurement("m2", 2), Charts.Measurement("m3", 2)));
            var table = new ExpressionMeasurementTableViewModel();
            table.UpdateMeasurementsList(chart, true);
            var rows = table.ExpressionMeasurements;
            var updates = 0;
            // OnUpdate is hooked only after the fill, so the count covers just the selection calls
            // below.
            table.OnUpdate = () => updates++;

            // The arguments after the row are ctrl, then shift. A plain click selects only row 1,
            // which becomes the single selected measurement and the anchor for shift.
            table.SelectExpressionMeasurementWithModifier(rows[1], false, false);
            Assert.Same(rows[1], table.SelectedExpressionMeasurement);
            // This picks the run 2 cell of row 1 as that row's selected value.
            table.SelectExpressionMeasurementValue(rows[1], rows[1].Values[1]);
            Assert.Same(rows[1].Values[1], rows[1].SelectedValue);

            // Shift extends from the anchor, row 1, down to row 3.
            table.SelectExpressionMeasurementWithModifier(rows[3], false, true);
            Assert.Equal(new[] { false, true, true, true }, rows.Select(x => x.Selected));
            // Several rows selected: no single selected measurement.
            Assert.Null(table.SelectedExpressionMeasurement);

            // Ctrl toggles row 2 off and clears its selected value. Row 2 becomes the new anchor.
            table.SelectExpressionMeasurementWithModifier(rows[2], true, false);
            Assert.Equal(new[] { false, true, false, true }, rows.Select(x => x.Selected));
            Assert.Null(rows[2].SelectedValue);

            // Shift from the row ctrl clicked last: rows outside the range are cleared.
            table.SelectExpressionMeasurementWithModifier(rows[0], false, true);
            // The range runs 0..2 from row 2, the row ctrl touched last, rather than from row 1,
            // and row 3 is dropped.
            Assert.Equal(new[] { true, true, true, false }, rows.Select(x => x.Selected));
            // Five selection calls raised four notifications, so at least one of them raised none.
            Assert.Equal(4, updates);
        }
    }
}
