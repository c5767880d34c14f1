/*
 * Wraps one ProjectEvent together with the IDs of the event before it and turns them into links to
 * the comparison web pages. The constructor parses the event time and takes the revision GUIDs of
 * the first fabrication-output item and the first project item released with the event. The caller
 * supplies the previous event's fabrication, source and VCS revision IDs.
 * BuildDetailedComparisonLinks tries the Gerber, schematic, PCB and BOM comparisons in that order
 * and joins the URLs that could be built into one labelled MultiText line.
 */
using Melnotro.ProjectHistory.Export.Helpers;
using Melnotro.ProjectHistory.Export.MultipartText;
using Melnotro.ProjectHistory.Export.Properties;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Melnotro.ProjectHistory.Export
{
    public class ProjectEventData
    {
        static class Consts
        {
            public const string CompareGerberPath = "/compare/gerber";
            public const string ComparePathFmt = "/compare/{0}";
            public const string ItemTypeRelease = "2";
            public const string ItemTypeVCSRevision = "0";
            public const string ProjectID = "projectId";
            public const string SourceID = "sourceId";
            public const string SourceType = "sourceType";
            public const string TargetID = "targetId";
            public const string TargetType = "targetType";
        }

        public ProjectEventData(ProjectEvent projectEvent, string previousFabricationID, string previousSourceID, string previousRevisionID)
        {
            ProjectEvent = projectEvent;
            // DateTime.Parse throws when the string cannot be parsed, so construction fails for
            // such events.
            CreatedAt = DateTime.Parse(projectEvent.CreatedAt);

            // Null when the event has no released items or none of the fabrication-output type.
            FabricationID = projectEvent.ReleasedItems?.FirstOrDefault
            (
                item => item.Type == ReleasedType.FabOutput
            )?.ItemRevisionGuid;

            SourceID = projectEvent.ReleasedItems?.FirstOrDefault
            (
                item => item.Type == ReleasedType.Project
            )?.ItemRevisionGuid;

            PreviousFabricationID = previousFabricationID;
            PreviousSourceID = previousSourceID;
            PreviousRevisionID = previousRevisionID;
        }

        public ProjectEvent ProjectEvent { get; }

        public DateTime CreatedAt { get; }

        public string FabricationID { get; }

        public string PreviousFabricationID { get; }

        public string PreviousRevisionID { get; }

        public string PreviousSourceID { get; }

        public string RevisionID => ProjectEvent.VcsRevision;

        public string SourceID { get; }

        public MultiText BuildDetailedComparisonLinks(string serviceUrl, string projectID)
        {
            // Only release and commit events get comparison links; other event types return null.
            if (ProjectEvent.Type != EventType.Release && ProjectEvent.Type != EventType.Commit)
            {
                return null;
            }

            var links = new List<HyperlinkPart>();
            if (TryBuildGerberCompareUrl(serviceUrl, out string url))
            {
                links.Add(new HyperlinkPart(url, Resources.Gerber, Palette.Regular.Hyperlink));
            }
            if (TryBuildSCHComparisonUrl(serviceUrl, projectID, out string url2))
            {
                links.Add(new HyperlinkPart(url2, Resources.SCH, Palette.Regular.Hyperlink));
            }
            if (TryBuildPCBCompareUrl(serviceUrl, projectID, out string url3))
            {
                links.Add(new HyperlinkPart(url3, Resources.PCB, Palette.Regular.Hyperlink));
            }
            if (TryBuildBOMCompareUrl(serviceUrl, projectID, out string url4))
            {
                links.Add(new HyperlinkPart(url4, Resources.BOM, Palette.Regular.Hyperlink));
            }
            // With no comparable IDs or no service URL, null is returned instead of a label with
            // nothing after it.
            if (links.Count == 0)
            {
                return null;
            }

            // The label depends on the event type and is followed by the first link; each further
            // link is preceded by a delimiter part in the minor text colour.
            MultiText detailedComparisonLinks = new MultiText(ProjectEvent.Type == EventType.Release ? Resources.DetailedComparisonLinks_Release : Resources.DetailedComparisonLinks_Commit, Palette.Regular.Text)
                {
                    links[0]
                };
            if (links.Count == 1)
            {
                return detailedComparisonLinks;
            }
            foreach (var item in links.Skip(1))
            {
                detailedComparisonLinks.Add(new TextPart(Resources.TextDelimiter, Palette.Regular.MinorText));
                detailedComparisonLinks.Add(item);
            }
            return detailedComparisonLinks;
        }

        /// <summary>
        /// A comparison needs two different, non-empty IDs. Comparing an ID with itself is
        /// rejected, as happens when nothing changed between events.
        /// </summary>
        private bool CantBuildCompareUrlForIDs(string a, string b)
        {
            return string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b) || string.Equals(a, b);
        }

        private bool TryBuildBOMCompareUrl(string serviceUrl, string projectID, out string url)
        {
            return TryBuildDocCompareUrl(serviceUrl, projectID, "bom", out url);
        }

        private bool TryBuildDocCompareUrl(string serviceUrl, string projectID, string documentType, out string url)
        {
            url = string.Empty;
            if (string.IsNullOrEmpty(serviceUrl))
            {
                return false;
            }
            // VCS revisions are preferred, with item type "0". If they are missing or equal, the
            // released project items are used with item type "2". Source and target always share
            // the same type.
            var sourceId = PreviousRevisionID;
            var targetId = RevisionID;
            var sourceType = Consts.ItemTypeVCSRevision;
            if (CantBuildCompareUrlForIDs(sourceId, targetId))
            {
                sourceId = PreviousSourceID;
                targetId = SourceID;
                sourceType = Consts.ItemTypeRelease;
                if (CantBuildCompareUrlForIDs(sourceId, targetId))
                {
                    return false;
                }
            }

            // Appends to any path already in the service URL and keeps its existing query
            // parameters, overwriting only the keys set here.
            UriBuilder uriBuilder = new UriBuilder(serviceUrl);
            uriBuilder.Path += string.Format(Consts.ComparePathFmt, documentType);
            var queryParams = HttpUtility.ParseQueryString(uriBuilder.Query ?? string.Empty);
            queryParams[Consts.ProjectID] = projectID;
            queryParams[Consts.SourceID] = sourceId;
            queryParams[Consts.SourceType] = sourceType;
            queryParams[Consts.TargetID] = targetId;
            queryParams[Consts.TargetType] = sourceType;
            queryParams["openedFrom"] = "ProjectHistoryReport";
            uriBuilder.Query = queryParams.ToString();
            uriBuilder.FixBuilderDefaultPort();
            url = uriBuilder.ToString();
            return true;
        }

        private bool TryBuildGerberCompareUrl(string serviceUrl, out string url)
        {
            url = string.Empty;
            if (string.IsNullOrEmpty(serviceUrl))
            {
                return false;
            }
            // The order of arguments does not matter here, since the check is symmetric.
            if (CantBuildCompareUrlForIDs(FabricationID, PreviousFabricationID))
            {
                return false;
            }

            UriBuilder uriBuilder = new UriBuilder(serviceUrl);
            uriBuilder.Path += Consts.CompareGerberPath;
            var queryParams = HttpUtility.ParseQueryString(uriBuilder.Query ?? string.Empty);
            // The Gerber comparison sends only the two fabrication IDs; it has no project ID or
            // item types, unlike the document comparisons.
            queryParams[Consts.SourceID] = PreviousFabricationID;
            queryParams[Consts.TargetID] = FabricationID;
            queryParams["openedFrom"] = "ProjectHistoryReport";
            uriBuilder.Query = queryParams.ToString();
            uriBuilder.FixBuilderDefaultPort();
            url = uriBuilder.ToString();
            return true;
        }

        private bool TryBuildPCBCompareUrl(string serviceUrl, string projectID, out string url)
        {
            return TryBuildDocCompareUrl(serviceUrl, projectID, "pcb", out url);
        }

        private bool TryBuildSCHComparisonUrl(string serviceUrl, string projectID, out string url)
        {
            return TryBuildDocCompareUrl(serviceUrl, projectID, "schematic", out url);
        }
    }
}
