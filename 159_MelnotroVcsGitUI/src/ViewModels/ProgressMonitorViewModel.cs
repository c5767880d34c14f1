/*
 * Holds the state of a two-level progress display: a current step and an overall run, each with a
 * value, a maximum and a percentage string, plus a title, a task line and a cancel flag. Changing
 * a value or its maximum also raises notification for the matching display string, so bound text
 * refreshes with the bar.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    public class ProgressMonitorViewModel : NotifyPropertyChangedBase, IProgressMonitorViewModel
    {
        /// <summary>
        /// Percent format with one decimal: the ratio is multiplied by 100, so 0.125 shows as 12.5
        /// with the culture's percent sign.
        /// </summary>
        private const string PercentFormat = "p1";
        private bool isCancelled;
        private string title;
        private double maximum;
        private double currentValue;
        private double overallMaximum;
        private double overallValue;
        private string task = "Initializing...";

        public ProgressMonitorViewModel()
        {
            // Cancel sets IsCanceled and can execute only while it is still false.
            CancelCommand = new RelayCommand<object>(
                x => IsCanceled = true,
                (x) => !IsCanceled);
        }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// Maximum value in progress bar.
        /// </summary>
        public double Maximum
        {
            get => maximum;
            set => SetAndNotifyChangedProperties(ref maximum, value, nameof(Maximum), nameof(ValueForDisplay));
        }

        public double Value
        {
            get => currentValue;
            set => SetAndNotifyChangedProperties(ref currentValue, value, nameof(Value), nameof(ValueForDisplay));
        }

        public bool IsCanceled
        {
            get => isCancelled;
            set => Set(ref isCancelled, value);
        }

        /// <summary>
        /// Maximum value in overall progress bar.
        /// </summary>
        public double OverallMaximum
        {
            get => overallMaximum;
            set => SetAndNotifyChangedProperties(ref overallMaximum, value, nameof(OverallMaximum), nameof(OverallValueForDisplay));
        }

        public double OverallValue
        {
            get => overallValue;
            set => SetAndNotifyChangedProperties(ref overallValue, value, nameof(OverallValue), nameof(OverallValueForDisplay));
        }

        public string Title 
        {
            get => title;
            set => this.Set(ref title, value);
        }

        public string Task
        {
            get => task;
            set => this.Set(ref task, value); 
        }

        /// <summary>
        /// Same rule as ValueForDisplay, applied to the overall bar.
        /// </summary>
        public string OverallValueForDisplay => OverallMaximum == 0 ? string.Empty : (OverallValue / OverallMaximum).ToString(PercentFormat);

        /// <summary>
        /// A zero Maximum gives empty text instead of an Infinity or NaN result; Value 25 with
        /// Maximum 200 gives the ratio 0.125, shown as 12.5 percent.
        /// </summary>
        public string ValueForDisplay => Maximum == 0 ? string.Empty : (Value / Maximum).ToString(PercentFormat);
    }
}
