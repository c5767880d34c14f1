using System;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.ViewModels;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using LibraryMigrator.Server.Views;

namespace LibraryMigrator.Server.Dialogs;

/// <summary>
/// The migration's progress window over its view model: shown (not modal) for the count of items
/// to migrate, the overall step with the items done and the entity at work set as the migration
/// reports them; a confirmed Cancel of the view model is passed on as Cancelled.
/// </summary>
internal class MigrationProgressDialog : IMigrationProgressDialog
{
    private readonly MigrationProgressViewModel viewModel;
    private IDialogView view;

    public event EventHandler<EventArgs> Cancelled;

    public MigrationProgressDialog(MigrationProgressViewModel viewModel)
    {
        this.viewModel = viewModel;
        this.viewModel.Canceled += (sender, e) => Cancelled?.Invoke(this, e);
    }

    public void Show(int totalComponents)
    {
        viewModel.TotalItems = totalComponents;
        viewModel.Init();

        var progressView = new MigrationProgressView { DataContext = viewModel };
        viewModel.View = view = progressView;
        progressView.Show();
    }

    public void UpdateEntityStatus(string entityStatus)
    {
        viewModel.EntityStatus = entityStatus;
    }

    public void UpdateOverallStatus(string status, int processedComponents)
    {
        viewModel.OverallStatus = status;
        viewModel.ProcessedItems = processedComponents;
    }

    public void Close()
    {
        view?.Close();
        view = null;
        viewModel.Dispose();
    }
}
