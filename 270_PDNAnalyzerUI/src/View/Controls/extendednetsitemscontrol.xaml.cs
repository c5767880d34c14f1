/*
 * ItemsControl subclass whose code-behind does nothing beyond loading its XAML markup.
 */
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View.Controls
{
    public partial class ExtendedNetsItemsControl : ItemsControl
    {
        public ExtendedNetsItemsControl()
        {
            InitializeComponent();
        }
    }
}
