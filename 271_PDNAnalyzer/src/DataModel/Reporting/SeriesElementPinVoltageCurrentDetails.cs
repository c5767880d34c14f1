/*
 * One row of per-pin details for a series element: terminal, designator and pin with the pin's
 * voltage and current, all text; unlike the load and source detail rows, it has no type column.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class SeriesElementPinVoltageCurrentDetails : ISeriesElementPinVoltageCurrentDetails
    {
        [DisplayName("Terminal")]
        public string Terminal { get; set; }

        [DisplayName("Ref Des")]
        public string RefDes { get; set; }

        [DisplayName("Pin")]
        public string Pin { get; set; }

        [DisplayName("Pin Voltage (V)")]
        public string PinVoltage { get; set; }

        [DisplayName("Pin Current (A)")]
        public string PinCurrent { get; set; }
    }
}
