/*
 * Adapts a harness layout drawing as a workspace document. It plugs in layout-specific collectors
 * for components, bundles (collected as net lines) and net signals. Bundle sub-line content and
 * bundle content are computed together on the first lookup, cached, and then looked up by
 * wire-data id or bundle id. Extra part adapters are gathered from parts, connection points,
 * labels and coverings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Har.Core.Interfaces;
using Melnotro.Har.Core.UDM.Adapters.Collectors;
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.Core.UDM.ExtraObjects.Collectors;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;


namespace Melnotro.Har.Core.UDM.Adapters
{
    public class LayoutDrawingAdapter : DocumentAdapter
    {
        /// <summary>
        /// These three properties are null until the first content lookup, and
        /// CollectBundlesSubLinesAndBundlesContent fills them in together.
        /// </summary>
        private IReadOnlyList<HarnessBundleSubLineContent> BundlesSubLinesContent
        {
            get;
            set;
        }

        private IReadOnlyDictionary<Layer2Id, HarnessBundleSubLineContent> WireDataIdToBundleSubLineContent
        {
            get;
            set;
        }

        private IReadOnlyDictionary<Layer2Id, HarnessBundleContent> BundlesContent
        {
            get;
            set;
        }

        /// <summary>
        /// Narrows the base document to the layout drawing the constructor receives.
        /// </summary>
        public HarnessLayoutDrawing Document => base.Document as HarnessLayoutDrawing;

        public LayoutDrawingAdapter(Guid id, HarnessLayoutDrawing layoutDrawing, IProjectAdapter projectAdapter)
            : base(id, layoutDrawing, projectAdapter)
        {
        }

        protected override ComponentAdaptersCollector CreateComponentAdaptersCollector(NetIndexCollector netIndexCollector)
        {
            return new LayoutComponentAdaptersCollector(this, netIndexCollector);
        }

        protected override NetLineAdaptersCollector CreateNetLineAdaptersCollector(NetIndexCollector netIndexCollector)
        {
            return new NetBundleAdaptersCollector(this, netIndexCollector);
        }

        protected override SignalAdaptersCollector CreateSignalsAdaptersCollector(NetIndexCollector netIndexCollector)
        {
            return new LayoutNetSignalAdaptersCollector(this, netIndexCollector);
        }
        
        public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind()
        {
            return RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing;
        }

        public override string DM_DocumentKind()
        {
            return "HarnessLayoutDrawing";
        }

        /// <summary>
        /// Returns null when the wire-data id has no sub-line entry, because TryGetValue leaves the
        /// out value null.
        /// </summary>
        public SCHInterfaces.IHarnessBundleSubLineContent GetBundleSubLineContent(Layer2Id wireDataId)
        {
            if (WireDataIdToBundleSubLineContent == null)
            {
                CollectBundlesSubLinesAndBundlesContent();
            }

            HarnessBundleSubLineContent bundleSubLineContent;
            WireDataIdToBundleSubLineContent.TryGetValue(wireDataId, out bundleSubLineContent);
            return bundleSubLineContent;
        }

        public HarnessBundleContent GetBundleContent(Layer2Id bundleId)
        {
            if (BundlesContent == null)
            {
                CollectBundlesSubLinesAndBundlesContent();
            }

            HarnessBundleContent bundleContent;
            BundlesContent.TryGetValue(bundleId, out bundleContent);
            return bundleContent;
        }

        /// <summary>
        /// The order matters. Shields and twists are collected first because the bundle content
        /// collector needs their maps. Sub-lines come next because that collector also takes the
        /// sub-line list and the wire-data map.
        /// </summary>
        private void CollectBundlesSubLinesAndBundlesContent()
        {
            IReadOnlyMultiMap<string, HarnessShieldData> shields = new HarnessShieldsCollector(Document)
                .Collect(out var bundlesIdToShieldsDataByNameMap);
            new HarnessTwistsCollector(Document).Collect(out var bundlesIdToTwistsDataMap);
            BundlesSubLinesContent = new HarnessBundlesSubLinesContentCollector(Document)
                .Collect(out var wireDataIdToBundleSubLineContentMap);
            WireDataIdToBundleSubLineContent = wireDataIdToBundleSubLineContentMap;
            BundlesContent = new HarnessBundlesContentCollector(Document, BundlesSubLinesContent,
                WireDataIdToBundleSubLineContent, bundlesIdToShieldsDataByNameMap, bundlesIdToTwistsDataMap, shields)
                .Collect();
        }

        /// <summary>
        /// The result is concatenated in this order: parts' associated parts, connection points'
        /// associated parts, labels, then coverings. Duplicates are not removed.
        /// </summary>
        protected override IReadOnlyList<RT_Workspace.IPart> CollectAdditionalPartAdapters()
        {
            List<RT_Workspace.IPart> components = new List<RT_Workspace.IPart>();

            components.AddRange(PartAdapters
                .SelectMany(part => part.GetAssociatedParts(false)));

            components.AddRange(ConnectionPointAdapters
                .SelectMany(connectionPoint => connectionPoint.GetAssociatedParts()));

            // Labels and coverings go in through their pinless part views from AsPart.
            components.AddRange(LayoutLabelAdapters.Select(label => label.AsPart()));

            components.AddRange(LayoutCoveringAdapters.Select(covering => covering.AsPart()));

            return components;
        }
    }
}
