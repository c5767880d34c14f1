using System.Windows.Controls;

namespace Melnotro.Edp.ComponentSearch.View.Views
{
    /// <summary>
    /// Interaction logic for WhereUsed.xaml
    /// </summary>
    public partial class WhereUsed : UserControl
    {
        /// <summary>
        /// Markup-only view; its data comes from the DataContext.
        /// </summary>
        public WhereUsed()
        {
            InitializeComponent();
        }
    }
}
