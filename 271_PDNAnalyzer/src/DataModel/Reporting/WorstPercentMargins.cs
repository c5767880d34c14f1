/*
 * A worst-margin row whose labels mark the value as a percentage; it shares IWorstMargins with
 * WorstMargins, whose value label reads Absolute.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class WorstPercentMargins : IWorstMargins
    {
        [DisplayName("Margin Type (%)")]
        public string MarginType { get; set; }

        [DisplayName("Percent")]
        public string Value { get; set; }

        [DisplayName("Pass/Fail")]
        public string Passed { get; set; }
    }
}
