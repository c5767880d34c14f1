/*
 * Presents a harness line as a net bundle: an item-less net line whose descriptors are built from
 * its full net name.
 */
using System;
using System.Collections.Generic;

using Melnotro.Sch.Base.Utils;

using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;


namespace Melnotro.Har.Core.UDM.Adapters
{
    public class NetBundleAdapter : NetLineAdapter
    {
        public NetBundleAdapter(Guid id, HarnessLine line, IReadOnlyList<NetLineSegmentAdapter> segmentAdapters,
            DocumentAdapter ownerDocument)
            : base(id, line, segmentAdapters, ownerDocument)
        {
            // Replaces the item adapters with an empty array, so the bundle lists no net items
            // while its segments still go to the base.
            ItemAdapters = Array.Empty<IReadOnlyList<NetItemAdapter>>();
        }

        public override int DM_ImageIndex() => Images.Consts.cImageIndexHarnessBundle;

        public override string DM_ShortDescriptorString() => DM_FullNetName();

        public override string DM_LongDescriptorString() => 
            ObjectsDescriptorsUtils.GetBundleDescriptor(DM_FullNetName());
    }
}
