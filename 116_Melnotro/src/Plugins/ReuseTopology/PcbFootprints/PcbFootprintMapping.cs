using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Plugins.ReuseTopology.PcbPrimitives;

namespace Melnotro.Plugins.ReuseTopology.PcbFootprints
{
    /// <summary>
    /// Maps each source pad id to the destination pad id it lands on when the footprint is placed
    /// at DstComponentRotation.
    /// </summary>
    public class PcbFootprintMapping
    {
        public PcbFootprintMapping(PcbFootprintGeometry srcFootprintGeometry, PcbFootprintGeometry dstFootprintGeometry, bool completeOnly = true) 
        {
            this.ComponentCompatibilityId = srcFootprintGeometry.Component.CompatibilityId;
            this.DstComponentRotation = dstFootprintGeometry.Rotation;

            // At rotation 0 every pad maps to itself, so no geometric search runs and the mapping
            // counts as complete.
            if(DstComponentRotation == 0)
            {
                this.SrcToDstPadIdMapping = srcFootprintGeometry.Pads.Values.ToDictionary(x => x.Pad.Id, x => x.Pad.Id);
                this.IsComplete = true;
                return;
            }

            // Matched pads are removed from this set, so no destination pad is assigned to two
            // source pads.
            HashSet<PcbPadGeometry> dstPads = new HashSet<PcbPadGeometry>(dstFootprintGeometry.Pads.Values);

            this.SrcToDstPadIdMapping = new Dictionary<string, string>();
            foreach(PcbPadGeometry srcPadGeometry in srcFootprintGeometry.Pads.Values)
            {
                // Find closest pad by (x, y) coordinates that has the perfect combination of sizes and shapes.
                // The order here SHOULD not be important, since I expect the shape and sizes to be exactly the same.
                PcbPadGeometry dstPad = dstPads
                    .Where(x => PadGeometryComparer.Default.Equals(srcPadGeometry, x)) // filter out what cannot match
                    .OrderBy(x => srcPadGeometry.Location.DistanceeTo(x.Location))     // order by the shortest
                    .FirstOrDefault();   // Do NOT throw an exception if there is not a single compatible one

                if(dstPad != null)
                {
                    this.SrcToDstPadIdMapping.Add(srcPadGeometry.Pad.Id, dstPad.Pad.Id);
                    dstPads.Remove(dstPad);
                }
                else if(completeOnly)
                {
                    // With completeOnly set, the search stops at the first unmatched pad, since
                    // the mapping cannot be complete anyway.
                    break;
                }
            }

            // Complete only when every source pad received a destination, e.g. 8 of 8 pads
            // matched.
            this.IsComplete = this.SrcToDstPadIdMapping.Count == srcFootprintGeometry.Pads.Count;
        }

        public string ComponentCompatibilityId { get; private set; }
        public double DstComponentRotation { get; private set; }

        public IDictionary<string, string> SrcToDstPadIdMapping { get; private set; }
        public bool IsComplete { get; private set; }
    }
}
