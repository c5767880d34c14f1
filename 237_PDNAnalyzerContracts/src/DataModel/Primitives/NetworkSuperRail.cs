/*
 * Groups the nets merged into one rail with the result models that belong to them, and gives the
 * rail's combined voltage and current density bounds.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.DataModel.Primitives
{

    /// <summary>
    /// GroundNets and all PowerNets, mathed into one rail
    /// </summary>
    public class NetworkSuperRail
    {
        private BoundLine voltageBounds;
        private BoundLine currentDensityBounds;

        public NetworkSuperRail()
        {
            Nets = new HashSet<INetDataModel>();
            MeshItemResultDataModels = new HashSet<IMeshItemResultDataModel>();
        }

        public HashSet<INetDataModel> Nets { get; }
        public HashSet<IMeshItemResultDataModel> MeshItemResultDataModels { get; }

        /// <summary>
        /// Built on first read by merging every result model's bounds, then cached; it is never
        /// rebuilt, so result models added after the first read are not included.
        /// </summary>
        public BoundLine VoltageBounds
        {
            get 
            {
                if (voltageBounds == null)
                {
                    voltageBounds = new BoundLine();
                    foreach (var item in MeshItemResultDataModels)
                    {
                        voltageBounds.AddBoundLine(item.VoltageBounds);
                    }
                }

                return voltageBounds;
            }
        }

        /// <summary>
        /// Same one-time caching as VoltageBounds, so fill MeshItemResultDataModels before reading
        /// either.
        /// </summary>
        public BoundLine CurrentDensityBounds 
        {
            get
            {
                if (currentDensityBounds == null)
                {
                    currentDensityBounds = new BoundLine();
                    foreach (var item in MeshItemResultDataModels)
                    {
                        currentDensityBounds.AddBoundLine(item.CurrentDensityBounds);
                    }
                }

                return currentDensityBounds;
            }
        }
    }
}
