/*
 * Code-behind for the library splitting dialog; its constructor only runs InitializeComponent to
 * load the XAML-defined content and adds no further logic.
 */
using Melnotro.Controls.Wpf;

using LibraryMigrator.Server.ViewModels.Interfaces.Views;


namespace LibraryMigrator.Server.Views.AdvancedMigrationTemplates
{
    /// <summary>
    /// Interaction logic for LibrarySplittingDialogView.xaml
    /// </summary>
    public partial class LibrarySplittingDialogView : ILibrarySplittingDialogView
    {
        public LibrarySplittingDialogView()
        {
            InitializeComponent();
        }
    }
}
