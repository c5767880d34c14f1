using System.Collections.ObjectModel;
using System.ComponentModel;
using SelsaRix.UI;

namespace SelsaRix.Monitor.DataModel.WPF.MonitorMode
{
    /// <summary>
    /// The storage tab: the files the uploader service reports.
    /// </summary>
    public class StorageDataModel : CommonModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The collection is created once and never replaced, so bindings to it stay valid.
        /// </summary>
        public ObservableCollection<FileTable> FileRows { get; } = new ObservableCollection<FileTable>();
    }
}
