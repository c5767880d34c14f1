/*
 * One row of the per-pin load details: load type, terminal, designator and pin, with that pin's
 * voltage and current, all as text. Unlike the series element detail row, it also names the load
 * type.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class LoadPinVoltageCurrentDetails : ILoadPinVoltageCurrentDetails
    {
        [DisplayName("Load Type")]
        public string LoadType { get; set; }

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
