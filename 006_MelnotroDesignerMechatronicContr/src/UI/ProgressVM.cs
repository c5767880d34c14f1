using System;
using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts.UI
{
    /// <summary>
    /// The view model of a progress dialog: the operation it runs (its description and action)
    /// and the progress data the action reports to; the data's changes are passed on as its own.
    /// </summary>
    public class ProgressVM : IAbstractVM
    {
        public ProgressVM(UiProgressData progressData)
        {
            ProgressData = progressData;
            if (progressData != null)
            {
                progressData.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(this, e);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public UiProgressData ProgressData { get; }

        public string OperationDescription { get; set; }

        public Action OperationAction { get; set; }

        public bool ModalResultOK()
        {
            return ProgressData == null || !ProgressData.Cancelled;
        }
    }
}
