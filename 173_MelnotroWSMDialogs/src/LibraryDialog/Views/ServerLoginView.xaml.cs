/*
 * Loads the XAML-defined content of the server login view through InitializeComponent in its
 * constructor, and does nothing else.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ServerLoginView.xaml
    /// </summary>
    public partial class ServerLoginView : UserControl
    {
        public ServerLoginView()
        {
            this.InitializeComponent();
        }
    }
}
