using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The views' data grid: a DevExpress GridControl that also reports each change of its
    /// dependency properties through <see cref="INotifyPropertyChanged"/>, named after the property.
    /// </summary>
    public class Grid : GridControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(e.Property.Name));
        }
    }
}
