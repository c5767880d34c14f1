/*
 * Describes a target impedance with fractional lower and upper tolerances and derives the absolute
 * acceptance band from them. Each setter also notifies the boundaries that depend on it, so bound
 * views stay current.
 */
using Melnotro.Controls.Wpf;

namespace SIAnalyzer.UI.ViewModels
{
    public class ImpedanceConstraintViewModel : NotifyPropertyChangedBase
    {
        private double impedance;
        private double lowerTolerance;
        private double upperTolerance;

        public double Z0Target
        {
            get => impedance;
            set
            {
                Set(ref impedance, value);
                OnPropertyChanged(nameof(LowerBoundary));
                OnPropertyChanged(nameof(UpperBoundary));
            }
        }

        public double LowerTolerance
        {
            get => lowerTolerance;
            set
            {
                Set(ref lowerTolerance, value);
                OnPropertyChanged(nameof(LowerBoundary));
            }
        }

        public double UpperTolerance
        {
            get => upperTolerance;
            set
            {
                Set(ref upperTolerance, value);
                OnPropertyChanged(nameof(UpperBoundary));
            }
        }

        /// <summary>
        /// Example: Z0 50, lower 0.1 and upper 0.2 give a band from 45 to 60.
        /// </summary>
        public double LowerBoundary => Z0Target - LowerTolerance * Z0Target;
        public double UpperBoundary => Z0Target + UpperTolerance * Z0Target;
    }
}
