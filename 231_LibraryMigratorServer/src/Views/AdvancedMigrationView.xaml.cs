/*
 * Code-behind for the advanced migration WPF view. It raises ViewLoaded once on the first Loaded
 * event and then moves keyboard focus to the first focusable element. It also mirrors list
 * selection changes into the entity browser view model's SelectedEntities collection.
 */
using System.Windows;
using System;
using System.Linq;
using System.Windows.Controls;
using LibraryMigrator.Server.ViewModels.AdvancedMigration;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Entities;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;

namespace LibraryMigrator.Server.Views
{
    /// <summary>
    /// Interaction logic for AdvancedMigrationView.xaml
    /// </summary>
    public partial class AdvancedMigrationView : UserControl, IAdvancedMigrationView
    {
        public AdvancedMigrationView()
        {
            InitializeComponent();
            Loaded += AdvancedMigrationView_Loaded;
        }

        private void AdvancedMigrationView_Loaded(object sender, RoutedEventArgs e)
        {
            ViewLoaded?.Invoke(this, EventArgs.Empty);
            // Unsubscribing makes ViewLoaded fire only once, even if the control is unloaded and
            // loaded again.
            Loaded -= AdvancedMigrationView_Loaded;
            SetInitialFocus();
        }

        public event EventHandler<EventArgs> ViewLoaded;

        private void Entities_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The entities selected in the list are the entity browser's selection.
            var selectedEntities = ((EntityBrowserViewModel)((FrameworkElement)sender).DataContext).SelectedEntities;
            // Removed items are taken out before added items go in; items that are not
            // EntityBaseViewModel are skipped.
            e.RemovedItems.OfType<EntityBaseViewModel>().ToList().ForEach(entity => selectedEntities.Remove(entity));
            e.AddedItems.OfType<EntityBaseViewModel>().ToList().ForEach(selectedEntities.Add);
        }

        private void SetInitialFocus()
        {
            // Background priority lets pending higher-priority dispatcher work, such as layout,
            // run before focus moves to the first element.
            Dispatcher.Invoke(() => { MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First)); }, System.Windows.Threading.DispatcherPriority.Background);
        }
    }
}
