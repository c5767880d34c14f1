/*
 * Extends CommonModel with an observable collection of MetadataTable rows, which is created once
 * and never replaced.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using SelsaRix.UI;

namespace SelsaRix.Monitor.DataModel.WPF.MonitorMode
{
    public class SelsaRixDataModel : CommonModel, INotifyPropertyChanged
    {
        public ObservableCollection<MetadataTable> MetadataRows { get; } = new ObservableCollection<MetadataTable>();

        public SelsaRixDataModel()
        {

        }
    }
}
