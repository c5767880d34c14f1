/*
 * Shapes a component revision's certification record, with nested document details for its
 * datasheet and its style guide.
 */
using System;

namespace Melnotro.Services.Vault.Contracts.Dto.Certification
{
    public class CertificationDataDto
    {
        public string ComponentRevisionGuid { get; set; }
        public int CertificationLevel { get; set; }
        public string IpcCompliant { get; set; }
        public string SourcedBy { get; set; }
        public string MoreDetailsUrl { get; set; }
        public DocumentData DatasheetData { get; set; }
        public DocumentData StyleGuideData { get; set; }
    }

    public class DocumentData
    {
        public string Url { get; set; }
        /// <summary>
        /// Date and Status are nullable, so a document without them keeps null rather than a
        /// default value.
        /// </summary>
        public DateTime? Date { get; set; }
        public string Version { get; set; }
        public int? Status { get; set; }
    }
}
