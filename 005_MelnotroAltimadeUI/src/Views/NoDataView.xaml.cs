using System.Windows.Controls;

namespace Melnotro.Altimade.UI.Views
{
    /// <summary>
    /// Логика взаимодействия для NoDataView.xaml
    /// </summary>
    public partial class NoDataView : UserControl
    {
        /// <summary>
        /// Placeholder view; its markup holds only an empty grid.
        /// </summary>
        public NoDataView()
        {
            InitializeComponent();
        }

    }
}
