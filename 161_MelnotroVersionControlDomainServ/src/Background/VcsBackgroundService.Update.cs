using System;
using Melnotro.VersionControl.Contracts.Models.Cache;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.Background
{
    /// <summary>
    /// The status and revision updates the queries start: at once on the caller's thread, or queued
    /// when asked for in the background and the provider is thread-safe.
    /// </summary>
    public partial class VcsBackgroundService
    {
        /// <summary>
        /// A queued update leaves NOSTATUS in the set until the provider reports, so the caller sees
        /// "no status yet" and a later query does not queue another pass once it is done.
        /// </summary>
        private VcsProjectMetadata GetOrUpdateStatus(IVcsProject vcsProject, string filePath, bool background)
        {
            VcsProjectMetadata metadata = Get(filePath);

            if (NeedUpdateStatus(metadata))
            {
                if (background && vcsProject.IsThreadSafe())
                {
                    if (!metadata.StatusSet.Allocated)
                    {
                        metadata.StatusSet = new TVCSStatusSet(TVCSStatus.VCSSTATUS_NOSTATUS);
                        cache.AddOrUpdate(metadata);
                    }

                    getStatusBlock.Post(new Tuple<IVcsProject, IServerDocument, string>(vcsProject, null, filePath));
                }
                else
                {
                    UpdateStatus(vcsProject, null, filePath);
                    metadata = Get(filePath);
                }
            }

            return metadata;
        }

        private void SetRevisions(string filePath, IVcsRevisions vcsRevisions)
        {
            VcsProjectMetadata metadata = Get(filePath);
            metadata.Revisions = vcsRevisions;
            cache.AddOrUpdate(metadata);
            mainTreadDispatcher.BeginInvoke(new Action(() =>
            {
                client.BroadcastNotification(notificationService.CreateVcsNotification(3, filePath, "", "")); // UpdateRevisions
            }));
        }
    }
}
