using System.Collections.Generic;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Report;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.ViewModels;
using LibraryMigrator.Server.Views;

namespace LibraryMigrator.Server.Dialogs;

/// <summary>
/// The migration's report window (modal) over its view model: the result's status and details,
/// and the report's entries for its log.
/// </summary>
internal class MigrationReportDialog : IMigrationReportDialog
{
    private readonly MigrationReportViewModel viewModel;

    public MigrationReportDialog(MigrationReportViewModel viewModel)
    {
        this.viewModel = viewModel;
    }

    public void Show(MigrationResult result, List<ReportData> reportDatas)
    {
        viewModel.LoadFromResult(result);
        viewModel.ReportDatas = reportDatas;

        var view = new MigrationReportView { DataContext = viewModel };
        viewModel.View = view;
        view.ShowDialog();
    }
}
