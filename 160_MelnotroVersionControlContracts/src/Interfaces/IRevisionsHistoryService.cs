/*
 * Declares revision history work on a project: filling a caller-supplied collection of history
 * items for a file, opening one item, and comparing two. FillRevisions and PopulateRevisions have
 * identical parameter lists, so only the name tells them apart.
 */
using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Models;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IRevisionsHistoryService
    {
        void FillRevisions(IVcsProject currentProject, string fileName, ICollection<RevisionsHistoryItem> revisionsHistoryItems);
        void OpenRevision(IVcsProject currentProject, RevisionsHistoryItem revisionsHistoryItem);
        void Compare(IVcsProject currentProject, RevisionsHistoryItem revisionsHistoryItem1, RevisionsHistoryItem revisionsHistoryItem2, bool usePCBCopperDifference);
        void PopulateRevisions(IVcsProject currentProject, string fileName, ICollection<RevisionsHistoryItem> revisionsHistoryItems);
    }
}
