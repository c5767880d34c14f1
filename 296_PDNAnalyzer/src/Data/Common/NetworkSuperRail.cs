/*
 * Groups a set of nets with their simulation result children and exposes voltage and current
 * density bounds accumulated over all those children. The bounds are computed on first read and
 * cached; AppendSuperRail merges another group in and clears the cache.
 */
using System.Collections.Generic;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Data.Common.VectorTypes;

namespace PDNAnalyzer.Data.Common
{
    public class NetworkSuperRail
    {
        private BoundLine voltageBounds;
        private BoundLine currentDensityBounds;
        public HashSet<NetObject> Nets { get; private set; }
        public HashSet<JsonResultChild> JsonResultChildren { get; private set; }

        public BoundLine VoltageBounds
        {
            get
            {
                // Built by adding each child's bounds into a fresh BoundLine; the cache is cleared
                // only by AppendSuperRail, so children added straight to JsonResultChildren after
                // a read do not show up.
                if (voltageBounds == null)
                {
                    voltageBounds = new BoundLine();
                    foreach (var child in JsonResultChildren)
                    {
                        voltageBounds.AddBoundLine(child.VoltageBounds);
                    }
                }

                return voltageBounds;
            }
        }

        public BoundLine CurrentDensityBounds
        {
            get
            {
                if (currentDensityBounds == null)
                {
                    currentDensityBounds = new BoundLine();
                    foreach (var child in JsonResultChildren)
                    {
                        currentDensityBounds.AddBoundLine(child.CurrentDensityBounds);
                    }
                }

                return currentDensityBounds;
            }
        }

        public NetworkSuperRail()
        {
            Nets = new HashSet<NetObject>();
            JsonResultChildren = new HashSet<JsonResultChild>();
        }

        public void AppendSuperRail(NetworkSuperRail superRail)
        {
            foreach (var netObject in superRail.Nets)
            {
                Nets.Add(netObject);
            }

            foreach (var child in superRail.JsonResultChildren)
            {
                JsonResultChildren.Add(child);
            }

            // Clearing both caches makes the next read rebuild the bounds from the merged
            // children.
            voltageBounds = null;
            currentDensityBounds = null;
        }
    }
}
