/*
 * Turns history enum values into display text and icon images, looks up service URLs, and hands
 * out user avatar images. The three name methods read static dictionaries and fall back to the
 * enum's own ToString for values not listed. The change-type and file-status icon methods feed
 * those display names into one image-name lookup, so the icons depend on the text tables. Service
 * URLs come from a chain of server manager, discovery service and URL, each step checked in turn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff;
using DXP;
using EDP;

namespace Melnotro.ProjectHistory.Export.Helpers
{
    internal static class Lookups
    {
        /// <summary>
        /// Display text per event type; only multi-word values differ from the member name, for
        /// example MCADChangesAccepted shown as MCAD Changes Accepted and AvailableOnline as Made
        /// Available Online.
        /// </summary>
        private static readonly Dictionary<EventType, string> eventTypeNames = new Dictionary<EventType, string>
        {
            { EventType.Created, "Created" },
            { EventType.Cloned, "Cloned" },
            { EventType.Released, "Released" },
            { EventType.Committed, "Committed" },
            { EventType.MCADChangesAccepted, "MCAD Changes Accepted" },
            { EventType.MCADChangesSuggested, "MCAD Changes Suggested" },
            { EventType.AvailableOnline, "Made Available Online" }
       };
        /// <summary>
        /// An event type not in the table, including any later enum member, is shown by its
        /// ToString name instead of failing.
        /// </summary>
        public static string EventTypeName(this EventType eventType)
        {
            return eventTypeNames.TryGetValue(eventType, out var name) ? name : eventType.ToString();
        }

        private static readonly Dictionary<ChangeType, string> changeTypeNames = new Dictionary<ChangeType, string>
        {
            { ChangeType.Added, "Added" },
            { ChangeType.Deleted, "Deleted" },
            { ChangeType.Modified, "Modified" }
        };
        public static string ChangeTypeName(this ChangeType changeType)
        {
            return changeTypeNames.TryGetValue(changeType, out var name) ? name : changeType.ToString();
        }

        private static readonly Dictionary<VcsFileStatus, string> vcsFileStatusNames = new Dictionary<VcsFileStatus, string>
        {
            { VcsFileStatus.Added, "Added" },
            { VcsFileStatus.Modified, "Modified" },
            { VcsFileStatus.Deleted, "Deleted" },
        };
        public static string VcsFileStatusName(this VcsFileStatus vcsFileStatus)
        {
            return vcsFileStatusNames.TryGetValue(vcsFileStatus, out var name) ? name : vcsFileStatus.ToString();
        }

        /// <summary>
        /// Returns null when the image service gives no path or the file is gone; otherwise
        /// Image.FromFile keeps its file open until the image is disposed, so the caller owns the
        /// image and should dispose it.
        /// </summary>
        public static Image ChangeTypeKindToIconImage(this ChangeType changeType)
        {
            var path = FindChangeTypeImageByName(ChangeTypeName(changeType));
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            return Image.FromFile(path);
        }

        public static Image DocumentKindToIconImage(string documentKind)
        {
            var path = DXP.GlobalVars.ImageService.GetIconPathFromDocumentKind(documentKind, Melnotro.Dxp.Interfaces.ImageSize.x16);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            return Image.FromFile(path);
        }

        /// <summary>
        /// File statuses reuse the change-type icons: Modified becomes the name
        /// ChangeType_Modified, the same key that ChangeType.Modified produces.
        /// </summary>
        public static Image VcsFileStatusToIconImage(this VcsFileStatus vcsFileStatus)
        {
            var path = FindChangeTypeImageByName(VcsFileStatusName(vcsFileStatus));
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            return Image.FromFile(path);
        }

        private static string FindChangeTypeImageByName(string name)
        {
            return DXP.GlobalVars.ImageService.FindImageByName($"ChangeType_{name}", null);
        }

        /// <summary>
        /// Throws InvalidOperationException instead of returning null when the server manager, the
        /// discovery service or a non-empty URL cannot be obtained, so callers get either a usable
        /// URL or an exception.
        /// </summary>
        public static string GetServiceUrl(string serviceType)
        {
            var dxpServerManager = EDP.Utils.GetDXPServerManager();
            if (dxpServerManager == null)
            {
                throw new InvalidOperationException("Could not obtain DXPServerManager");
            }

            var discoveryService = dxpServerManager.GetDiscoveryService();
            if (discoveryService == null)
            {
                throw new InvalidOperationException("Could not obtain  DiscoveryService");
            }

            var url = discoveryService.GetServiceURL(serviceType);
            if (string.IsNullOrEmpty(url))
            {
                throw new InvalidOperationException($"Could not obtain {serviceType} url");
            }
            return url;
        }

        /// <summary>
        /// One instance shared by every UserAvatarImage call for the life of the process.
        /// </summary>
        private static readonly UserAvatars userAvatars = new UserAvatars();
        public static Image UserAvatarImage(this string avatarUrl)
        {
            return userAvatars.GetImageByUrl(avatarUrl);
        }
    }
}
