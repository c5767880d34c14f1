/*
 * Contract for collecting a document's compatibility entries, removing them again and showing the
 * resulting report.
 */
using Melnotro.Edp.Interfaces.SchematicInterfaces;

namespace Melnotro.Sch.HTMLReports.FileVersionInfo
{
    public interface IFileVersionInfoManager
    {
        void RemoveDocument(IFileVersionDocumentData documentData);

        void AddDocument(IFileVersionDocumentData documentData);

        void SaveAndShowReport(IFileVersionDocumentData documentData);
    }
}
