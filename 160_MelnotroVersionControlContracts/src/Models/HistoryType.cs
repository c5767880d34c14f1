/*
 * Kind of history source: open document, history file, saved file or revision.
 */
namespace Melnotro.VersionControl.Contracts.Models
{
    public enum HistoryType
    {
        OpenDocument,
        HistoryFile,
        SavedFile,
        Revision
    }
}
