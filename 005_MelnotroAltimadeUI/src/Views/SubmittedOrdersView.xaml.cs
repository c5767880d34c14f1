using System.Windows.Controls;

namespace Melnotro.Altimade.UI.Views
{
    /// <summary>
    /// Логика взаимодействия для SubmittedOrdersView.xaml
    /// </summary>
    public partial class SubmittedOrdersView : UserControl
    {
        /// <summary>
        /// Placeholder view; its markup holds only an empty grid.
        /// </summary>
        public SubmittedOrdersView()
        {
            InitializeComponent();
        }
    }

}
