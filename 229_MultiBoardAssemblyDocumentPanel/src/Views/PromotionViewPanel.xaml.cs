/*
 * Code-behind for the promotion panel; it only loads its XAML layout on construction.
 */
using System.Windows.Controls;

namespace MultiBoardAssembly.DocumentPanel.Views
{
    /// <summary>
    /// Interaction logic for PromotionViewPanel.xaml
    /// </summary>
    public partial class PromotionViewPanel : UserControl
    {
        public PromotionViewPanel()
        {
            InitializeComponent();
        }
    }
}
