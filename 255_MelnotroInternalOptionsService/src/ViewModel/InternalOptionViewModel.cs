using System;
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.InternalOptions.Service.Common;
using Melnotro.InternalOptions.Service.Model;

namespace Melnotro.InternalOptions.Service.ViewModel
{
    /// <summary>
    /// The view model of an option of type <typeparamref name="T"/>: an edited value is written to
    /// the repository at once; the option is default while its value equals the default and
    /// modified while it differs from the value it had when the page opened. A row's double click
    /// runs what the option type defines (nothing by default).
    /// </summary>
    public abstract class InternalOptionViewModel<TModel, T> : BaseViewModel, IInternalOptionViewModel where TModel : InternalOptionModel<T>
    {
        private readonly T initialValue;

        protected InternalOptionViewModel(TModel dataModel, IInternalOptionsRepository repository)
        {
            DataModel = dataModel;
            Repository = repository;
            initialValue = dataModel.Value;
            RowDoubleClickCommand = new RelayCommand(RowDoubleClickCommandExecute, CanRowDoubleClickCommandExecute);
        }

        protected TModel DataModel { get; }

        protected IInternalOptionsRepository Repository { get; }

        public string Name => DataModel.Name;

        public string Description => DataModel.Description;

        public bool IsBetaFeature => DataModel.IsBetaFeature;

        public bool IsDevFeature => DataModel.IsDevFeature;

        public bool IsOpenBetaFeature => DataModel.IsOpenBetaFeature;

        public bool IsReleasedFeature => DataModel.IsReleasedFeature;

        public object EditValue
        {
            get => DataModel.Value;
            set
            {
                var newValue = (T)Convert.ChangeType(value, typeof(T));
                if (EqualityComparer<T>.Default.Equals(DataModel.Value, newValue))
                    return;
                DataModel.Value = newValue;
                Repository?.WriteValue(Name, newValue);
                OnPropertyChanged(nameof(EditValue));
                OnPropertyChanged(nameof(EditTextValue));
                OnPropertyChanged(nameof(IsDefault));
                OnPropertyChanged(nameof(IsModified));
            }
        }

        public string EditTextValue => Convert.ToString(DataModel.Value) ?? string.Empty;

        public string DefaultTextValue => Convert.ToString(DataModel.DefaultValue) ?? string.Empty;

        public bool IsDefault => EqualityComparer<T>.Default.Equals(DataModel.Value, DataModel.DefaultValue);

        public bool IsModified => !EqualityComparer<T>.Default.Equals(DataModel.Value, initialValue);

        public ICommand RowDoubleClickCommand { get; }

        /// <summary>Sets the option back to its default.</summary>
        public void ResetChanges() => EditValue = DataModel.DefaultValue;

        protected virtual bool CanRowDoubleClickCommandExecute(object obj) => false;

        protected virtual void RowDoubleClickCommandExecute(object obj)
        {
        }
    }
}
