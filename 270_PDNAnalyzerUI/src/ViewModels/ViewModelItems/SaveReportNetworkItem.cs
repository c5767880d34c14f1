/*
 * Wraps a network model as a report option that starts checked and enabled. IsChecked changes are
 * announced both through PropertyChanged and through the IsCheckedChanged event with the new
 * value.
 */
using System;
using Melnotro.Data.Dimensional.Wpf.Abstracts;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.UI.ViewModels.ViewModelItems
{
    public class SaveReportNetworkItem : ObservableObject
    {
        public event EventHandler<bool> IsCheckedChanged;
        private bool isChecked;
        private bool isEnabled;
        public SaveReportNetworkItem(INetworkDataModel networkDataModel)
        {
            NetworkDataModel = networkDataModel;
            // This raises IsCheckedChanged during construction, before any handler can be attached
            // to it.
            IsChecked = true;
            IsEnabled = true;
        }

        public bool IsChecked
        {
            get => isChecked;
            set
            {
                // There is no equality check, so every assignment raises both notifications even
                // when the value is unchanged.
                isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
                OnIsCheckedChanged(value);
            }
        }

        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public INetworkDataModel NetworkDataModel { get; set; }

        protected virtual void OnIsCheckedChanged(bool value)
        {
            IsCheckedChanged?.Invoke(this, value);
        }
    }
}
