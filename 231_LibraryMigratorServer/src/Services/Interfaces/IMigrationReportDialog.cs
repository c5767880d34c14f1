/*
 * Declares showing the final migration result together with its list of report entries.
 */
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Report;
using System.Collections.Generic;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface IMigrationReportDialog
{
    void Show(MigrationResult result, List<ReportData> reportDatas);
}
