/*
 * Serves history file paths by index from its own TStringList, filled by Assign from the given
 * list; GetHistory passes that list sorted by ascending version.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using DXP;
using RT_LocalHistory;

internal class DocumentHistory : IDocumentBackups
{
    private TStrings fLocalHistory;

    public DocumentHistory(TStrings aHistory)
    {
        fLocalHistory = new TStringList();
        fLocalHistory.Assign(aHistory);
    }

    public string GetBackup(int argIndex)
    {
        return fLocalHistory[argIndex];
    }

    public int GetBackupCount()
    {
        return fLocalHistory.Count;
    }
}
