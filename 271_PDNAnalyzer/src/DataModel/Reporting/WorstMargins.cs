using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    /// <summary>
    /// By default Excel cannot sort by cells containing date/number and text together
    /// htat why string properties used everywhere
    /// </summary>
    public class WorstMargins : IWorstMargins
    {
        [DisplayName("Margin Type")]
        public string MarginType { get; set; }

        [DisplayName("Absolute")]
        public string Value { get; set; }

        [DisplayName("Pass/Fail")]
        public string Passed { get; set; }
    }
}
