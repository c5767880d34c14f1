using System;
using LibraryMigrator.Engine.Report;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// A migration report entry that was added or changed.
    /// </summary>
    public class UpdateReportEventArgs : EventArgs
    {
        public ReportData Data { get; }

        public UpdateReportEventArgs(ReportData data)
        {
            Data = data;
        }
    }
}
