/*
 * One row of per-pin details for a voltage source: source type, terminal, designator and pin, the
 * pin's current limit and actual current, a pass state and the pin voltage, all text. Unlike the
 * load and series element detail rows, each pin carries its own limit and pass state.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class VoltageSourcePinVoltageCurrentDetails : IVoltageSourcePinVoltageCurrentDetails
    {
        [DisplayName("Source Type")]
        public string SourceType { get; set; }

        [DisplayName("Terminal")]
        public string Terminal { get; set; }

        [DisplayName("Ref Des")]
        public string RefDes { get; set; }

        [DisplayName("Pin")]
        public string Pin { get; set; }

        [DisplayName("Max Pin Current (A)")]
        public string MaxPinCurrent { get; set; }

        [DisplayName("Actual Pin Current (A)")]
        public string ActualPinCurrent { get; set; }

        [DisplayName("Pass / Fail")]
        public string Passed { get; set; }

        [DisplayName("Pin Voltage (V)")]
        public string PinVoltage { get; set; }
    }
}
