using System.Windows.Controls;

namespace Plugins.PartRequests.Wpf
{
    /// <summary>
    /// The part requests' grid; its DataContext is the folder's PartRequestViewModel.
    /// </summary>
    public partial class PartRequestView : UserControl
    {
        public PartRequestView()
        {
            InitializeComponent();
        }
    }
}
