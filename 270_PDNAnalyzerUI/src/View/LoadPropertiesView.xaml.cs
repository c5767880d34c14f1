/*
 * Code-behind for a user control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View
{
    public partial class LoadPropertiesView : UserControl
    {
        public LoadPropertiesView()
        {
            InitializeComponent();
        }
    }
}
