/*
 * Window that displays any given object through its XAML bindings by using it as the data context.
 */
using System.Windows;

namespace Melnotro.Edp.PartSearch.Plugin
{
    /// <summary>
    /// Interaction logic for TestWindow.xaml
    /// </summary>
    public partial class TestWindow : Window
    {
        public TestWindow(object viewModel)
        {
            InitializeComponent();
            
            // Set after InitializeComponent so the loaded XAML bindings resolve against the given
            // object.
            DataContext = viewModel;
        }
    }
}
