using System.ComponentModel;
using System.Windows.Input;

namespace Melnotro.InternalOptions.Service.ViewModel
{
    /// <summary>One option of the options page: its name, stage, value shown and edited, and whether it differs from its default or from the value it had when the page opened.</summary>
    public interface IInternalOptionViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        string Description { get; }

        bool IsBetaFeature { get; }

        bool IsDevFeature { get; }

        bool IsOpenBetaFeature { get; }

        bool IsReleasedFeature { get; }

        object EditValue { get; set; }

        string EditTextValue { get; }

        string DefaultTextValue { get; }

        bool IsDefault { get; }

        bool IsModified { get; }

        ICommand RowDoubleClickCommand { get; }

        void ResetChanges();
    }
}
