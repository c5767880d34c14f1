/*
 * Answers version-control conflict callbacks by resolving every conflicted file with its current
 * copy, whatever its path.
 */
using RT_VcsInterfaces;

namespace CollaborativeEditing.Helpers;

internal class VcsConflictResolverUseCurrentFile : IVCSResolveConflictCallback
{
    public TVcsResolutionResult ResolveForFile(string filePath)
    {
        return TVcsResolutionResult.vrr_Resolve_File_With_Current;
    }

    public bool HaveAutoResolvedFile()
    {
        // Always false, so no file is ever reported as auto-resolved.
        return false;
    }
}
