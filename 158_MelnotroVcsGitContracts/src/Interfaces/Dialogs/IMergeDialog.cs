/*
 * Takes conflicted files as ConflictData and returns a ConflictData sequence from the dialog.
 */
using Melnotro.Vcs.Git.Contracts.Models;
using System.Collections.Generic;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs
{
    public interface IMergeDialog
    {
        IEnumerable<ConflictData> ShowDialog(IEnumerable<ConflictData> conflictedFiles);
    }
}
