/*
 * Holds one smoke table row: the component name, measured value, limit, derating and percentage,
 * the text forms of these numbers for display, and a per-row monochrome print flag.
 */
using Melnotro.Controls.Wpf;
using Melnotro.SimData.DocumentViews.Extensions;

namespace Melnotro.SimData.DocumentViews.ViewModels
{
    public class SmokeParameterViewModel : ParameterWithHistogramViewModelBase
    {
        public string Component { get; set; }
        public double Value { get; set; }
        public double Limit { get; set; }
        public double Derating { get; set; }
        public double Percentage { get; set; }
        public string ValueString => this.ValueToText(Value);
        public string LimitString => this.ValueToText(Limit);
        /// <summary>
        /// Derating is scaled by 100 before formatting with 0 decimals, e.g. 0.8 is passed as 80,
        /// while Percentage is passed unscaled with 2 decimals.
        /// </summary>
        public string DeratingString => this.PercentageToText(Derating * 100, 0);
        public string PercentageString => this.PercentageToText(Percentage, 2);
		public string PercentageTooltip => this.PercentageToTooltip(Percentage);
        public bool InMonochromePrintMode { get; set; }

        /// <summary>
        /// Copies Name and this class's own settable properties; the string forms are computed, so
        /// they follow the copied numbers.
        /// </summary>
        public SmokeParameterViewModel Copy()
        {
            return new SmokeParameterViewModel
            {
                Name = Name,
                Component = Component,
                Value = Value,
                Limit = Limit,
                Derating = Derating,
                Percentage = Percentage,
                InMonochromePrintMode = InMonochromePrintMode
            };
        }
    }
}
