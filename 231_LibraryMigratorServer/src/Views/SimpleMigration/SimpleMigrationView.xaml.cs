using System;
using Melnotro.Controls.Wpf;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;

namespace LibraryMigrator.Server.Views.SimpleMigration
{
    /// <summary>
    /// Interaction logic for SimpleMigrationView.xaml
    /// </summary>
    public partial class SimpleMigrationView : Window, ISimpleMigrationView
    {
        public SimpleMigrationView()
        {
            InitializeComponent();
            Loaded += SimpleMigrationView_Loaded;
        }

        public event EventHandler<EventArgs> ViewLoaded;

        private void SimpleMigrationView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The view model prepares (analyses the library) once, when the window first shows.
            Loaded -= SimpleMigrationView_Loaded;
            ViewLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
