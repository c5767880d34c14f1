/*
 * Code-behind of the pad/via library panel. The view model becomes the DataContext before
 * InitializeComponent, so bindings find it. The first load fills the template list and subscribes
 * weakly to TemplatesChanged. Each unload removes that subscription and the next load re-adds it,
 * and every TemplatesChanged refreshes the grid.
 */
using System;
using System.Windows;
using Melnotro.PVLIB.DocumentViews.ViewModels;

namespace Melnotro.PVLIB.DocumentViews.Views
{
    public partial class PadViaLibraryPanel : PadViaLibraryPanelBase
    {
        private PadViaLibraryPanelViewModel ViewModel =>
            DataContext as PadViaLibraryPanelViewModel;

        public PadViaLibraryPanel(PadViaLibraryPanelViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            Unloaded += OnUnloaded;
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaching here makes the fill run only on the first load.
            Loaded -= OnLoaded;
            ViewModel.FillTemplateListCommand.Execute(null);
            WeakEventManager<PadViaLibraryPanelViewModel, EventArgs>.AddHandler(ViewModel, "TemplatesChanged",
                                                                                OnTemplatesChanged);
        }

        /// <summary>
        /// Unloading arranges for the next load to subscribe again without refilling the list.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Loaded += OnReloaded;
            WeakEventManager<PadViaLibraryPanelViewModel, EventArgs>.RemoveHandler(ViewModel, "TemplatesChanged",
                                                                                   OnTemplatesChanged);
        }

        private void OnReloaded(object sender, RoutedEventArgs e)
        {
            // Detached so that each unload adds exactly one resubscription.
            Loaded -= OnReloaded;
            WeakEventManager<PadViaLibraryPanelViewModel, EventArgs>.AddHandler(ViewModel, "TemplatesChanged",
                                                                                OnTemplatesChanged);
        }

        private void OnTemplatesChanged(object sender, EventArgs e)
        {
            // Runs after each UpdateTemplatesData merge in the view model.
            TemplatesGrid.RefreshData();
        }
    }
}
