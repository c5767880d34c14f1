/*
 * Reports whether a file is versioned by reading its VCS statuses; a null or empty path, or no
 * available VCS manager, gives false.
 */
using System.Linq;
using RT_VcsInterfaces;

namespace Melnotro.Comments.Helpers;

public static class VCSHelper
{
    public static bool IsDocumentUnderVCS(string? fullPath)
    {
        if (string.IsNullOrEmpty(fullPath))
        {
            return false;
        }

        if (VCS.GlobalVars.VcsManager is not { } vcsManager)
        {
            return false;
        }

        var statuses = vcsManager.GetDocumentStatus(fullPath);
        // Any status set that includes Versioned counts as versioned.
        return statuses.GetValues().Contains(TVCSStatus.VCSStatus_Versioned);
    }
}
