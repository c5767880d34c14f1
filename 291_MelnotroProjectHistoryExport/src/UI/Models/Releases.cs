/*
 * Fills a list of revision choices for the export settings from the project's release events,
 * which are fetched from the project history service and waited on synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectHistory.Export.Helpers;
using Melnotro.ProjectHistory.Export.Properties;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;
using Melnotro.ProjectHistory.Export.ExportSettingsUI;
using EDP;

namespace Melnotro.ProjectHistory.Export.UI.Models
{
    public static class Releases
    {
        /// <summary>
        /// Clears the collection first, even when projectID is empty, so no earlier entries survive
        /// a reload. Only events holding a ProjectTag item become entries, each taking the version
        /// of the first such item.
        /// </summary>
        public static void ReloadReleases(ICollection<RevisionModel> releases, string projectID, SettingsMode mode)
        {
            releases.Clear();
            if (!string.IsNullOrEmpty(projectID))
            {
                var projectReleaseEvents = AsyncHelper.RunSync(() => GetProjectReleaseEvents(projectID));
                foreach (var releaseItem in projectReleaseEvents)
                {
                    var releasedItem = releaseItem.ReleasedItems.FirstOrDefault(item => item.Type == ReleasedType.ProjectTag);
                    if (releasedItem != null)
                    {
                        // DateTime.Parse throws FormatException on an unreadable CreatedAt, and
                        // the exception leaves the reload with the list only partly filled.
                        releases.Add(new RevisionModel(RevisionOptionKind.Strict)
                        {
                            GUID = releaseItem.Guid,
                            ReleaseDate = DateTime.Parse(releaseItem.CreatedAt),
                            CreatedBy = releaseItem.CreatedByDisplayName,
                            Version = releasedItem.Version
                        });
                    }
                }
            }

            // Current marks the last strict entry, the final release added, by wrapping its
            // version in the TargetedVersion format with Resources.Latest. Future appends the
            // Latest and Now options, even to an empty list. Other modes add nothing.
            switch (mode)
            {
                case SettingsMode.Current:
                    var revision = releases.LastOrDefault(revision => revision.Kind == RevisionOptionKind.Strict);
                    if (revision != null)
                    {
                        revision.Version = string.Format(Resources.TargetedVersion, Resources.Latest, revision.Version);
                    }
                    break;
                case SettingsMode.Future:
                    releases.Add(new RevisionModel(RevisionOptionKind.Latest));
                    releases.Add(new RevisionModel(RevisionOptionKind.Now));
                    break;
            }
        }
        private static async Task<ICollection<ProjectEvent>> GetProjectReleaseEvents(string projectID)
        {
            // GetServiceUrl throws InvalidOperationException when the service URL cannot be found,
            // so this fails before any request is sent.
            var projectHistoryClient = new ProjectHistoryClientSM(Lookups.GetServiceUrl("PROJECTHISTORYSERVICE"), "1.0")
            {
                SessionId = EDP.Utils.GetDXPServerManager().GetSessionID()
            };

            var filters = new ProjectHistoryFilter()
            {
                Types = new List<EventType> { EventType.Released },
                Pagination = new Pagination() { EventsNumber = 0, LastEventGuid = string.Empty },
                FilterString = String.Empty
            };
            return (await projectHistoryClient.ExportProjectHistory(projectID, filters)).Events;
        }
    }
}
