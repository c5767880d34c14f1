/*
 * Holds one report row: public fields for display and internal fields for classifying and
 * correlating the entry. The SetState methods write Details; only SetStateError also changes Kind,
 * marking the row as an error and prefixing the message with Error:.
 */
using System;

using LibraryMigrator.Contracts;

namespace LibraryMigrator.Engine.Report
{
    public class ReportData
    {
        public int Id { get; set; }
        public string Time { get; set; }
        public string Event { get; set; }
        public string SourceEntity { get; set; }
        public string TargetEntity { get; set; }
        public string Details { get; set; }
        
        internal ReportDataKind Kind { get; set; }
        internal ReportMessageType MessageType { get; set; }
        internal string InternalId1 { get; set; }
        internal string InternalId2 { get; set; }
        
        public void SetStateInProgress()
        {
            Details = "In Progress";
        }

        internal void SetStateSuccess()
        {
            Details = "Success";
        }

        internal void SetStateCustom(string details)
        {
            Details = details;
        }
        
        internal void SetStateError(string message)
        {
            Kind = ReportDataKind.rdkError;
            Details = $"Error: {message}";
        }
    }
}
