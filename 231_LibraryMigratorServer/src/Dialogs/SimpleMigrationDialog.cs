/*
 * Binds a simple-migration view to its view model and shows it modally. ShowDialog sets the view
 * model up with the library path and folder before opening the view, and the view model's Prepare
 * runs when the view raises ViewLoaded. Afterwards the view model supplies the close reason.
 */
using System;
using System.Windows.Input;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using LibraryMigrator.Server.ViewModels.SimpleMigration;

namespace LibraryMigrator.Server.Dialogs;

internal class SimpleMigrationDialog : ISimpleMigrationDialog
{
    private readonly ISimpleMigrationView view;
    private readonly SimpleMigrationViewModel viewModel;

    public CloseReason CloseReason => viewModel.CloseReason;

    public SimpleMigrationDialog(ISimpleMigrationView view, SimpleMigrationViewModel viewModel)
    {
        this.view = view;
        this.viewModel = viewModel;

        this.view.DataContext = viewModel;
        this.view.ViewLoaded += ViewLoadedHandler;
    }

    private void ViewLoadedHandler(object sender, EventArgs e)
    {
        viewModel.Prepare();
    }

    public void ShowDialog(string libraryPath, string folderGuid)
    {
        // Clears any overriding mouse cursor so the default cursor shows while the modal dialog
        // runs.
        Mouse.OverrideCursor = null;
        viewModel.Setup(libraryPath, folderGuid);
        view.ShowDialog();
    }
}
