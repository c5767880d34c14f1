/*
 * Defines the equality and ordering rules used when a source PCB fragment is matched against a
 * destination fragment. Nets and components count as compatible when their compatibility IDs line
 * up. Two fragment mappings are the same when they cover the same parts and pair each source
 * component with the same destination component. Each equality comparer hashes only values that
 * equal objects must share, which keeps GetHashCode consistent with Equals. PcbComponentMapping
 * records one source-to-destination component pairing, with an optional footprint mapping.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Plugins.ReuseTopology.PcbPrimitives;

namespace Melnotro.Plugins.ReuseTopology.PcbFragments
{
    internal class NetCompatibilityComparer : IEqualityComparer<PcbNet>
    {
        /// <summary>
        /// Two nets match when they have the same number of pads and, counting each distinct
        /// component once, the same number of components for each compatibility ID. Free pads count
        /// toward the pad total but toward no group. Example: pads on R1 and R2 (both ID A) and on
        /// C1 (ID B) give {A:2, B:1}, and the other net must give exactly that.
        /// </summary>
        public bool Equals(PcbNet srcNet, PcbNet dstNet)
        {
            if (ReferenceEquals(srcNet, dstNet))
                return true;
            if (srcNet.Pads.Count != dstNet.Pads.Count)
                return false;

            var srcNetCompIdCount = srcNet.Pads.Where(x => x.Component != null).Select(x1 => x1.Component).Distinct()
                .GroupBy(x1 => x1?.CompatibilityId).ToDictionary(x1 => x1.Key, x1 => x1.Count());

            var dstNetCompIdCount = dstNet.Pads.Where(x => x.Component != null).Select(x1 => x1.Component).Distinct()
                .GroupBy(x1 => x1?.CompatibilityId).ToDictionary(x1 => x1.Key, x1 => x1.Count());

            return srcNetCompIdCount.Count == dstNetCompIdCount.Count &&
                   srcNetCompIdCount.All(x1 => dstNetCompIdCount.GetSafe(x1.Key) == x1.Value);
        }

        /// <summary>
        /// The pad count is used as the hash because nets with different pad counts are never
        /// equal, so equal nets always hash alike.
        /// </summary>
        public int GetHashCode(PcbNet obj)
        {
            return obj.Pads.Count;
        }
    }

    internal class ComponentCompatibilityComparer : IEqualityComparer<PcbComponent>
    {
        public bool Equals(PcbComponent x, PcbComponent y)
        {
            if (ReferenceEquals(x, y))
                return true;
            return x.CompatibilityId == y.CompatibilityId;
        }

        public int GetHashCode(PcbComponent obj)
        {
            return obj.CompatibilityId.GetHashCode();
        }

        public static readonly ComponentCompatibilityComparer Default = new ComponentCompatibilityComparer();
    }

    internal class NetSimilarityComparer : IComparer<PcbNet>
    {
        public int Compare(PcbNet x, PcbNet y)
        {
            return 0;
        }

        public static readonly NetSimilarityComparer Default = new NetSimilarityComparer();
    }

    internal class ComponentSimilarityComparer : IComparer<PcbComponent>
    {
        public int Compare(PcbComponent x, PcbComponent y)
        {
            return 0;
        }

        public static readonly ComponentSimilarityComparer Default = new ComponentSimilarityComparer();
    }

    internal class PcbFragmentMappingEqualityComparer : IEqualityComparer<PcbFragmentMapping>
    {
        public bool Equals(PcbFragmentMapping x, PcbFragmentMapping y)
        {
            if (ReferenceEquals(x, y))
                return true;

            // The count checks plus the empty set differences mean that every component and local
            // net of x also appears in y, for both fragments, compared with the element types' own
            // equality.
            bool isEquals = x.SrcFragment.Components.Count == y.SrcFragment.Components.Count
                   && x.SrcFragment.LocalNets.Count == y.SrcFragment.LocalNets.Count
                   && x.DstFragment.Components.Count == y.DstFragment.Components.Count
                   && x.DstFragment.LocalNets.Count == y.DstFragment.LocalNets.Count
                   && !x.SrcFragment.Components.Except(y.SrcFragment.Components).Any()
                   && !x.SrcFragment.LocalNets.Except(y.SrcFragment.LocalNets).Any()
                   && !x.DstFragment.Components.Except(y.DstFragment.Components).Any()
                   && !x.DstFragment.LocalNets.Except(y.DstFragment.LocalNets).Any();

            // The pairing is checked only once the parts agree: every source component of x must
            // map to the very same destination component object in y.
            if (isEquals)
            {
                foreach (var mapping in x.SrcComponentMappings.Keys)
                {
                    if (!ReferenceEquals(x.SrcComponentMappings[mapping].DstComponent, y.SrcComponentMappings[mapping].DstComponent))
                    {
                        isEquals = false;
                        break;
                    }
                }
            }
            return isEquals;
        }

        /// <summary>
        /// Uses only counts that Equals requires to match, so equal mappings get equal hashes.
        /// </summary>
        public int GetHashCode(PcbFragmentMapping obj)
        {
            return obj.SrcFragment.Components.Count + obj.SrcFragment.LocalNets.Count;
        }

        public static readonly PcbFragmentMappingEqualityComparer Default = new PcbFragmentMappingEqualityComparer();
    }

    public class PcbComponentMapping
    {
        internal PcbComponentMapping(PcbPrimitives.PcbComponent srcComponent,
            PcbPrimitives.PcbComponent dstComponent,
            PcbFootprints.PcbFootprintMapping srcFootprintMapping)
        {
            SrcComponent = srcComponent;
            DstComponent = dstComponent;
            SrcFootPrintMapping = srcFootprintMapping;
        }

        public PcbPrimitives.PcbComponent SrcComponent { get; private set; }
        public PcbPrimitives.PcbComponent DstComponent { get; private set; }

        public PcbFootprints.PcbFootprintMapping SrcFootPrintMapping { get; private set; }

        /// <summary>
        /// The destination rotation from the footprint mapping is shown only when one was supplied.
        /// </summary>
        public override string ToString()
        {
            if (SrcFootPrintMapping != null)
                return $"{SrcComponent}->{DstComponent}({SrcFootPrintMapping.DstComponentRotation})";
            return $"{SrcComponent}->{DstComponent}";
        }
    }
}
