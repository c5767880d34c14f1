/*
 * Builds one NetBundleAdapter per HarnessBundle in a layout drawing, filling the list that the
 * base Collect then sorts. The bundle adapter takes a finished segment list in its constructor, so
 * each segment of a bundle is wrapped first. The bundle then takes its net indices from the
 * NetIndexCollector and is added.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public class NetBundleAdaptersCollector : NetLineAdaptersCollector
    {
        /// <summary>
        /// Re-exposes the base document adapter as LayoutDrawingAdapter; the constructor only
        /// accepts that type, so this cast does not yield null.
        /// </summary>
        protected new LayoutDrawingAdapter DocumentAdapter => base.DocumentAdapter as LayoutDrawingAdapter;

        public NetBundleAdaptersCollector(LayoutDrawingAdapter documentAdapter, NetIndexCollector netIndexCollector) : base(documentAdapter, netIndexCollector)
        {

        }

        protected override void CollectLines(List<NetLineAdapter> netLineAdapters)
        {
            foreach (var harnessBundle in DocumentAdapter.Document.GetPlaceableObjectsByType<HarnessBundle>())
            {
                var netLineSegmentAdapters = new List<NetLineSegmentAdapter>();

                foreach (var harnessSegment in harnessBundle.GetSegments())
                {
                    netLineSegmentAdapters.Add(new NetLineSegmentAdapter(Guid.NewGuid(), harnessSegment, DocumentAdapter));
                }

                NetBundleAdapter netBundleAdapter = new NetBundleAdapter(Guid.NewGuid(), harnessBundle, netLineSegmentAdapters, DocumentAdapter);
                netBundleAdapter.AssignNetIndices(NetIndexCollector);
                netLineAdapters.Add(netBundleAdapter);
            }
        }
    }
}
