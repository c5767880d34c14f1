/*
 * Gives the compare report its list of revisions to pick from. ForProject reads the vault and the
 * release item of the matching configuration, asks the vault for that item's revisions and wraps
 * each in a view model. It returns an empty sequence whenever the project, vault, item GUID or
 * result is missing. Equality and hashing use the revision GUID alone, so entries from two
 * separately built lists compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Rt_EDMS;
using RT_Workspace;

namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// One released revision of the project that the compare report can compare against: the
    /// revisions of the release item of the project's "Sources" vault configuration, newest first.
    /// </summary>
    public class RevisionViewModel
    {
        private const string ConfigurationName = "Sources";

        public RevisionViewModel(string guid, string revisionId, DateTime releaseDate)
        {
            Guid = guid;
            RevisionId = revisionId;
            ReleaseDate = releaseDate;
        }

        public string Guid { get; }
        public string RevisionId { get; }
        public DateTime ReleaseDate { get; }
        /// <summary>
        /// The shown text is the revision id followed, in parentheses, by the release date in the
        /// current culture's short date pattern.
        /// </summary>
        public string DisplayName => $"{RevisionId} ({ReleaseDate:d})";

        public static IEnumerable<RevisionViewModel> ForProject(IProject project)
        {
            // The null-conditional call makes a null project give an empty sequence instead of an
            // exception.
            var vault = project?.DM_Vault();
            var itemGuid = GetReleaseItem(project)?.GetGUID();
            if (vault == null || string.IsNullOrEmpty(itemGuid))
                return Enumerable.Empty<RevisionViewModel>();

            var result = vault.GetLatestRevisionsByItemGUIDs(itemGuid, true, new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null);
            var revisions = result?.GetItemRevisions();
            if (revisions == null)
                return Enumerable.Empty<RevisionViewModel>();
            return revisions.GetEnumerable<IULB_ItemRevision>()
                .Select(r => new RevisionViewModel(r.GetGUID(), r.GetRevisionId(), DateTime.FromOADate(r.GetReleaseDate())))
                .OrderByDescending(r => r.ReleaseDate)
                .ToList();
        }

        private static Rt_EDMS.IULB_Item GetReleaseItem(IProject project)
        {
            for (var i = 0; i < (project?.DM_ConfigurationCount() ?? 0); i++)
            {
                // The first configuration whose name equals "Sources" exactly, case included,
                // decides; configurations that are not vault configurations are passed over.
                if (project.DM_Configurations(i) is IVaultConfiguration configuration && configuration.DM_Name() == ConfigurationName)
                    return configuration.DM_ReleaseItem();
            }
            return null;
        }

        public override bool Equals(object obj) => obj is RevisionViewModel other && other.Guid == Guid;
        public override int GetHashCode() => Guid?.GetHashCode() ?? 0;
        public override string ToString() => DisplayName;
    }
}
