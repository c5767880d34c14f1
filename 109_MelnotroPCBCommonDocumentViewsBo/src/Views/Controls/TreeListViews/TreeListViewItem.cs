/*
 * A list row container that carries the LayerTreeNode it shows and raises PropertyChanged when
 * Node is replaced. The layer list view sets Node while it prepares each container for a row.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using WpfListViewItem = System.Windows.Controls.ListViewItem;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls.TreeListViews
{
    public class TreeListViewItem : WpfListViewItem, INotifyPropertyChanged
    {       
        public event PropertyChangedEventHandler PropertyChanged;

        private LayerTreeNode node;
        public LayerTreeNode Node
        {
            get => node; set
            {
                node = value;
                OnPropertyChanged(nameof(Node));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
