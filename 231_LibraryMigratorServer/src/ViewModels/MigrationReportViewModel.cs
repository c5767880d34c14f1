/*
 * Turns a MigrationResult into what the report dialog shows: LoadFromResult picks the result kind
 * and status message from IsSucceed and builds a details text. The open-log command passes
 * ReportDatas to the log reporter and then closes the view; both ReportDatas and View are assigned
 * from outside through their internal setters.
 */
using Melnotro.Controls.Wpf;

using JetBrains.Annotations;

using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Report;
using LibraryMigrator.Server.Models;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;

namespace LibraryMigrator.Server.ViewModels
{
    public class MigrationReportViewModel : NotifyPropertyChangedBase
    {
        private readonly IMigrationLogReporter migrationReporter;

        internal const string SuccessMessage = "Import Successfully Completed";

        internal const string FailureMessage = "Import Failed";

        public MigrationReportViewModel(IMigrationLogReporter migrationReporter)
        {
            this.migrationReporter = migrationReporter;
            this.OpenLogCommand = new SimpleCommand(OpenLog);
        }

        internal IDialogView View { get; set; }

        public OperationResultKind ResultKind { get; private set; }

        public string StatusMessage { get; private set; }

        public string Details { get; private set; }

        public ICommand OpenLogCommand { get; }

        internal List<ReportData> ReportDatas { get; set; }

        public void LoadFromResult([NotNull] MigrationResult migrationResult)
        {
            if (migrationResult == null)
                throw new ArgumentNullException(nameof(migrationResult));

            // A failed migration is shown with the Warning kind.
            this.ResultKind = migrationResult.IsSucceed
                ? OperationResultKind.Success
                : OperationResultKind.Warning;

            this.StatusMessage = migrationResult.IsSucceed
                ? SuccessMessage
                : FailureMessage;

            this.Details = BuildDetails(migrationResult);
        }

        /// <summary>
        /// Writes the error message first, only on failure, then one line per non-zero count.
        /// Example: failure with message "Timeout", 3 components and 0 models gives "Timeout" and
        /// "Imported components: 3" on two lines. A success with all counts zero yields an empty
        /// string.
        /// </summary>
        private static string BuildDetails(MigrationResult result)
        {
            var details = new StringBuilder();

            if (!result.IsSucceed && !string.IsNullOrEmpty(result.ErrorMessage))
                details.AppendLine(result.ErrorMessage);

            if (result.MigratedComponentCount != 0)
                details.AppendLine($"Imported components: {result.MigratedComponentCount}");

            if (result.MigratedModelCount != 0)
                details.AppendLine($"Imported models: {result.MigratedModelCount}");

            if (result.MigratedDatasheetCount != 0)
                details.AppendLine($"Imported datasheets: {result.MigratedDatasheetCount}");

            if (result.MigratedComponentTemplateCount != 0)
                details.AppendLine($"Imported component templates: {result.MigratedComponentTemplateCount}");

            // Trimming the newline characters drops the line break left by the last AppendLine.
            return details.ToString().Trim(System.Environment.NewLine.ToCharArray());
        }

        private void OpenLog()
        {
            migrationReporter.Show(ReportDatas);
            // The view is closed only after the reporter's Show call returns.
            View?.Close();
        }
    }
}
