/*
 * One row of the voltage source table, all text. After the source type, designator, pass state,
 * output voltage setting and actual output voltage come three limit groups, each with a limit, an
 * actual value and margins: output current, highest pin current and power dissipation.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class VoltageSourcePerformanceSummary : IVoltageSourcePerformanceSummary
    {
        [DisplayName("Source Type")]
        public string SourceType { get; set; }

        [DisplayName("Ref Des")]
        public string RefDes { get; set; }

        [DisplayName("Pass / Fail")]
        public string Passed { get; set; }

        [DisplayName("Vout setting (V)")]
        public string VoutSetting { get; set; }

        [DisplayName("Actual Output Voltage (V)")]
        public string ActualOutputVoltage { get; set; }

        [DisplayName("Max Output Current (A)")]
        public string MaxOutputCurrent { get; set; }

        [DisplayName("Actual Output Current (A)")]
        public string ActualOutputCurrent { get; set; }

        /// <summary>
        /// MarginAbsolute1 and MarginPercent1 follow the output current group, MarginAbsolute2 and
        /// MarginPercent2 the pin current group, and MarginW and MarginPercent3 the power group;
        /// repeated labels are told apart only by property name.
        /// </summary>
        [DisplayName("Margin (A)")]
        public string MarginAbsolute1 { get; set; }

        [DisplayName("Margin (%)")]
        public string MarginPercent1 { get; set; }

        [DisplayName("Max Pin Current")]
        public string MaxPinCurrent { get; set; }

        [DisplayName("Highest Actual (A)")]
        public string HighestActual { get; set; }

        [DisplayName("Margin (A)")]
        public string MarginAbsolute2 { get; set; }

        [DisplayName("Margin (%)")]
        public string MarginPercent2 { get; set; }

        [DisplayName("Max Power Dissipation (W)")]
        public string MaxPowerDissipation { get; set; }

        [DisplayName("Actual Power Dissipation (W)")]
        public string ActualPowerDissipation { get; set; }

        [DisplayName("Margin (W)")]
        public string MarginW { get; set; }

        [DisplayName("Margin (%)")]
        public string MarginPercent3 { get; set; }
    }
}
