using System.Windows.Controls;

namespace Melnotro.Edp.ComponentSearch.View.Views
{
    /// <summary>
    /// Interaction logic for WhereUsedItem.xaml
    /// </summary>
    public partial class WhereUsedItem : UserControl
    {
        /// <summary>
        /// Markup-only view; its data comes from the DataContext.
        /// </summary>
        public WhereUsedItem()
        {
            InitializeComponent();
        }
    }
}
