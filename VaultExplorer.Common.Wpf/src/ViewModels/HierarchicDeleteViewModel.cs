using System.Collections.ObjectModel;
using Melnotro.Controls.Wpf;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>The progress of a hierarchical delete: how many to delete, how many done, the failures.</summary>
    public class HierarchicDeleteViewModel : NotifyPropertyChangedBase
    {
        private int total;
        private int done;
        private bool isFinished;

        public int Total
        {
            get => total;
            private set => Set(ref total, value);
        }

        public int DoneCount
        {
            get => done;
            private set => Set(ref done, value);
        }

        public bool IsFinished
        {
            get => isFinished;
            set => Set(ref isFinished, value);
        }

        public ObservableCollection<string> Errors { get; } = new ObservableCollection<string>();

        public void Start(int count)
        {
            Total = count;
            DoneCount = 0;
            Errors.Clear();
            IsFinished = false;
        }

        /// <summary>One more target handled; an error text when it failed.</summary>
        public void Done(string guid, string error)
        {
            DoneCount++;
            if (!string.IsNullOrEmpty(error))
            {
                Errors.Add(guid + ": " + error);
            }
        }
    }
}
