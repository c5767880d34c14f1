/*
 * Declares building a migration log as opening text, one line per report entry, and closing text.
 */
using LibraryMigrator.Engine.Report;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface IMigrationLogFormatter
{
	string FormatLine(ReportData reportData);
	string AddPreamble();
	string AddPostamble();
}
