using System.Net;
using LibraryMigrator.Engine.Report;
using LibraryMigrator.Server.Services.Interfaces;

namespace LibraryMigrator.Server.Services
{
    /// <summary>
    /// The migration log as an HTML page: a table of the report's entries, one row each (its number,
    /// time, event, source and target entities and details), the texts HTML-encoded.
    /// </summary>
    internal class MigrationLogFormatter : IMigrationLogFormatter
    {
        public string AddPreamble()
        {
            return "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\">\r\n<title>Library Importer Log</title>\r\n</head>\r\n<body>\r\n" +
                   "<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">\r\n" +
                   "<tr><th>#</th><th>Time</th><th>Event</th><th>Source</th><th>Target</th><th>Details</th></tr>\r\n";
        }

        public string FormatLine(ReportData reportData)
        {
            return $"<tr><td>{reportData.Id}</td><td>{Encode(reportData.Time)}</td><td>{Encode(reportData.Event)}</td>" +
                   $"<td>{Encode(reportData.SourceEntity)}</td><td>{Encode(reportData.TargetEntity)}</td><td>{Encode(reportData.Details)}</td></tr>\r\n";
        }

        public string AddPostamble()
        {
            return "</table>\r\n</body>\r\n</html>\r\n";
        }

        private static string Encode(string text) => WebUtility.HtmlEncode(text ?? string.Empty);
    }
}
