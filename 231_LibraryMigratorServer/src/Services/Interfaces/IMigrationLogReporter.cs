/*
 * Declares presenting a list of migration report entries as a log.
 */
using LibraryMigrator.Engine.Report;
using System.Collections.Generic;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface IMigrationLogReporter
{
    void Show(List<ReportData> reportDatas);
}
