/*
 * One name-value row of the analyser's global settings, set through the constructor; the full
 * report writes these as JSON pairs and the settings table lists them.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class AnalyzerGlobalSettingsItem : IAnalyzerGlobalSettingsItem
    {
        public AnalyzerGlobalSettingsItem(string parameter, string value)
        {
            Parameter = parameter;
            Value = value;
        }

        [DisplayName("Parameter")]
        public string Parameter { get; set; }
        [DisplayName("Value")]
        public string Value { get; set; }
    }
}
