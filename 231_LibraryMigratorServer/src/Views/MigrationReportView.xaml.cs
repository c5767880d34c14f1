/*
 * Code-behind for the migration report window; the constructor only loads the XAML markup and
 * leaves behaviour to bindings.
 */
using Melnotro.Controls.Wpf;
using LibraryMigrator.Server.ViewModels.AdvanceReport;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using System.Windows.Controls;

namespace LibraryMigrator.Server.Views
{
    /// <summary>
    /// Interaction logic for MigrationReportView.xaml
    /// </summary>
    public partial class MigrationReportView : Window, IDialogView
    {
        public MigrationReportView()
        {
            InitializeComponent();
        }
    }
}
