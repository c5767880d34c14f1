/*
 * One row of the load performance table: load type, designator, pass state and load value, the
 * voltage limits, actual voltage and its margins, a minimum power pin and a maximum ground pin
 * each with a voltage, and the actual current. Every value is text.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class LoadPerformanceSummary : ILoadPerformanceSummary
    {
        [DisplayName("Load Type")]
        public string LoadType { get; set; }

        [DisplayName("Ref Des")]
        public string RefDes { get; set; }

        [DisplayName("Pass / Fail")]
        public string Passed { get; set; }

        [DisplayName("Load Value")]
        public string LoadValue { get; set; }

        [DisplayName("Min Voltage (V)")]
        public string MinVoltage { get; set; }

        [DisplayName("Max Voltage (V)")]
        public string MaxVoltage { get; set; }

        [DisplayName("Actual Voltage")]
        public string ActualVoltage { get; set; }

        [DisplayName("Margin (V)")]
        public string MarginActual { get; set; }

        [DisplayName("Margin (%)")]
        public string MarginPercent { get; set; }

        [DisplayName("Min Pwr Pin")]
        public string MinPwrPin { get; set; }

        /// <summary>
        /// Voltage1 follows MinPwrPin and Voltage2 follows MaxGndPin; both carry the same label, so
        /// only the property name tells them apart.
        /// </summary>
        [DisplayName("Voltage (V)")]
        public string Voltage1 { get; set; }

        [DisplayName("Max Gnd Pin")]
        public string MaxGndPin { get; set; }

        [DisplayName("Voltage (V)")]
        public string Voltage2 { get; set; }

        [DisplayName("Actual Current (A)")]
        public string ActualCurrent { get; set; }
    }
}
