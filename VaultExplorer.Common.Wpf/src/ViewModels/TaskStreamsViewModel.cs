using Melnotro.Controls.Wpf;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>The stream (history, comments) of the task a task folder's selection names; none without a GUID.</summary>
    public class TaskStreamsViewModel : NotifyPropertyChangedBase
    {
        private string taskGuid;

        public string TaskGuid
        {
            get => taskGuid;
            set => Set(ref taskGuid, value);
        }
    }
}
