/*
 * Pairs a document name with a file path string; both are fixed at construction.
 */
namespace Melnotro.Sch.Core.Subcircuit.Project
{
  internal class DownloadedDocumentInfo
  {
    public string DocumentName { get; }
    public string DownloadedFilePath { get; }

    public DownloadedDocumentInfo(string name, string path)
    {
      DocumentName = name;
      DownloadedFilePath = path;
    }
  }
}
