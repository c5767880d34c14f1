/*
 * Code-behind for a WPF dialog; construction only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ProjectDialogs.UI
{
    public partial class ServerConnectionDialog
    {
        public ServerConnectionDialog()
        {
            InitializeComponent();
        }
    }
}
