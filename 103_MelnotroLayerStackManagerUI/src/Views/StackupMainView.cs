/*
 * Code-behind for the stackup view. Its only work is building the XAML-defined content through
 * InitializeComponent.
 */
using Melnotro.Infrastructure.Wpf;
using SW = System.Windows;

namespace Melnotro.LayerStackManager.UI.Views
{
    /// <summary>
    /// Interaction logic for StackupMainView.xaml
    /// </summary>
    public partial class StackupMainView : DIView
    {
        public StackupMainView()
        {
            InitializeComponent();
        }
    }
}
