using System.Windows.Controls;

namespace Melnotro.Altimade.UI.Views
{
    /// <summary>
    /// Логика взаимодействия для ProjectView.xaml
    /// </summary>
    public partial class ProjectView : UserControl
    {
        /// <summary>
        /// Placeholder view; its markup holds only an empty grid.
        /// </summary>
        public ProjectView()
        {
            InitializeComponent();
        }
    }

}
