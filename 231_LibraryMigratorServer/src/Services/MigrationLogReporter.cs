using System;
using System.Collections.Generic;
using System.Text;
using LibraryMigrator.Engine.Report;
using LibraryMigrator.Server.Services.Interfaces;

namespace LibraryMigrator.Server.Services
{
    /// <summary>
    /// Writes a migration's report as a log file (its text made by the log formatter) into the
    /// temporary folder, named by the time it is written, and opens it in the host.
    /// </summary>
    internal class MigrationLogReporter : IMigrationLogReporter
    {
        private readonly IMigrationLogFormatter formatter;
        private readonly IInteractionService interactionService;

        public MigrationLogReporter(IMigrationLogFormatter formatter, IInteractionService interactionService)
        {
            this.formatter = formatter;
            this.interactionService = interactionService;
        }

        public void Show(List<ReportData> reportDatas)
        {
            var text = new StringBuilder(formatter.AddPreamble());
            reportDatas.ForEach(reportData => text.Append(formatter.FormatLine(reportData)));
            text.Append(formatter.AddPostamble());

            var filePath = Path.Combine(Path.GetTempPath(), $"Library Importer Log {DateTime.Now:yyyy-MM-dd HH-mm-ss}.html");
            File.WriteAllText(filePath, text.ToString(), Encoding.UTF8);
            interactionService.OpenAndShowDocument(filePath);
        }
    }
}
