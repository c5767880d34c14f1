/*
 * Holds a loss limit and its target frequency as two bindable numbers that notify through Set,
 * with no derived values or validation.
 */
using Melnotro.Controls.Wpf;

namespace SIAnalyzer.UI.ViewModels
{
    public class LossesConstraintViewModel : NotifyPropertyChangedBase
    {
        private double allowableLoss;
        private double targetFrequency;

        public double AllowableLoss
        {
            get => allowableLoss;
            set => Set(ref allowableLoss, value);
        }

        public double TargetFrequency
        {
            get => targetFrequency;
            set => Set(ref targetFrequency, value);
        }
    }
}
