/*
 * Lists every pin result of the simulation as one row with its component, pin, net, voltage and
 * current, then sorts the table.
 */
using PDNA.Common;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.Report;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public class ResultTablePins : ResultTable
    {
        public ResultTablePins(SimulatorManager simulator, string tableId)
                : base(simulator, tableId)
        {
            Header = new Line("Component", "Pin", "Net", "Voltage (V)", "Current (A)");

            foreach (var pinResult in simulator.SimulateResult.PinsResult)
            {
                Line line = AddLine();
                var x = pinResult.Pin.X;
                var y = pinResult.Pin.Y;
                // The component cell carries a hyperlink to the pin's own X/Y position; the other
                // cells are plain text.
                line.AddItems(new Item(pinResult.Pin.Component.Designator, new HyperlinkTag(HyperlinksHelper.ReportPart.JustLink, new HyperlinkTag.LinkPoint(pinResult, x, y))));
                line.AddItems(new Item(pinResult.Pin.Designator));
                line.AddItems(new Item(pinResult.Pin.Net));
                // Voltage and current get a fixed precision argument of 4 rather than the table
                // default.
                line.AddItems(new Item(StringUtils.DoubleToEngineerString(pinResult.Voltage, 4)));
                line.AddItems(new Item(StringUtils.DoubleToEngineerString(pinResult.Current, 4)));
            }

            // Both sorts run after every row is added, first on Net and then on Voltage, with
            // different direction flags.
            SortByColumn("Net", false);
            SortByColumn("Voltage (V)", true);
        }
    }
}
