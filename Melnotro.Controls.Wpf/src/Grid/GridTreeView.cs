using System.ComponentModel;
using DevExpress.Xpf.Grid;

namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' tree list view: a DevExpress TreeListView whose derived views can announce their own properties.</summary>
    public class GridTreeView : TreeListView, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
