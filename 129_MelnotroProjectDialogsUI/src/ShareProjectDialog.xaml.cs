using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ProjectDialogs.UI
{
    /// <summary>
    /// Interaction logic for ShareProjectDialog.xaml
    /// </summary>
    public partial class ShareProjectDialog
    {
        public ShareProjectDialog()
        {
            // Loads the markup and assigns ButtonOk, which stays null until this runs.
            InitializeComponent();
        }
    }
}
