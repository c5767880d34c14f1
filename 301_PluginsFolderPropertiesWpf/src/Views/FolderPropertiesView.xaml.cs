/*
 * Modal window that FolderPropertiesPlugin.Show opens; its constructor only loads the XAML.
 */
using Melnotro.Controls.Wpf;

namespace Plugins.FolderProperties.Wpf.Views
{
    // ReSharper disable once RedundantExtendsListEntry
    public partial class FolderPropertiesView : Window
    {
        public FolderPropertiesView()
        {
            InitializeComponent();
        }
    }
}
