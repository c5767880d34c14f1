/*
 * Code-behind for the migration progress window; it only loads its XAML, so its behaviour comes
 * from the markup and the DataContext it is given.
 */
using Melnotro.Controls.Wpf;
using System.Windows.Controls;
using LibraryMigrator.Server.Utils;
using LibraryMigrator.Server.ViewModels.AdvancedMigration;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;

namespace LibraryMigrator.Server.Views
{
    /// <summary>
    /// Interaction logic for MigrationProgressView.xaml
    /// </summary>
    public partial class MigrationProgressView : Window, IDialogView
    {
        public MigrationProgressView()
        {
            InitializeComponent();
        }
    }
}
