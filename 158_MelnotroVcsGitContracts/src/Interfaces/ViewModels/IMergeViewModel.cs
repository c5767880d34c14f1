/*
 * Holds the conflicted files of a merge view: set them in and read them back.
 */
using System.Collections.Generic;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels
{
    public interface IMergeViewModel
    {
        IEnumerable<ConflictData> GetFiles();
        void SetFiles(IEnumerable<ConflictData> files);
    }
}
