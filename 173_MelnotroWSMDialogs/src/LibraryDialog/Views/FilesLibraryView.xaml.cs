/*
 * Loads the XAML-defined content of the files library view through InitializeComponent in its
 * constructor, and does nothing else.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for FilesLibraryView.xaml
    /// </summary>
    public partial class FilesLibraryView : UserControl
    {
        public FilesLibraryView()
        {
            this.InitializeComponent();
        }
    }
}
