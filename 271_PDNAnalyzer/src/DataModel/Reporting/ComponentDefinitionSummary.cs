/*
 * One row of the component definition table: a reference designator, a type, pin groups and the
 * electrical settings and limits that apply. Every value, numeric ones included, is held as
 * preformatted text and shown as given. The DisplayName labels give the column headings, with
 * units where the label names one.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class ComponentDefinitionSummary : IComponentDefinitionSummary
    {
        [DisplayName("Ref Des")]
        public string RefDes { get; set; }

        [DisplayName("Type")]
        public string Type { get; set; }

        [DisplayName("In+ Pins")]
        public string InPlusPins { get; set; }

        [DisplayName("In- Pins")]
        public string InMinusPins { get; set; }

        [DisplayName("Out+ Pins")]
        public string OutPlusPins { get; set; }

        [DisplayName("Out- Pins")]
        public string OutMinusPins { get; set; }

        [DisplayName("S+")]
        public string SPlus { get; set; }

        [DisplayName("S-")]
        public string SMinus { get; set; }

        [DisplayName("Vout (V)")]
        public string Vout { get; set; }

        [DisplayName("Efficiency (%)")]
        public string Efficiency { get; set; }

        [DisplayName("Ibias (A)")]
        public string Ibias { get; set; }

        /// <summary>
        /// Unlike most neighbouring labels, Resistance names no unit, so any unit has to be part of
        /// the text itself.
        /// </summary>
        [DisplayName("Resistance")]
        public string Resistance { get; set; }

        [DisplayName("Load Current (A)")]
        public string LoadCurrent { get; set; }

        /// <summary>
        /// The Vmin and Vmax labels carry no unit either.
        /// </summary>
        [DisplayName("Vmin")]
        public string VMin { get; set; }

        [DisplayName("Vmax")]
        public string VMax { get; set; }

        [DisplayName("Iout max (A)")]
        public string IOutMax { get; set; }

        [DisplayName("PD max (W)")]
        public string PDMax { get; set; }

        [DisplayName("Pin Current max (A)")]
        public string PinCurrentMax { get; set; }
    }
}
