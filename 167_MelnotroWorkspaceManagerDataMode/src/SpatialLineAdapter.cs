/*
 * Presents a SpatialLine through RT_Workspace.ILine by forwarding each call to the wrapped line.
 * The wrapped line is fetched again through GetAdaptedObject each time a member reads it.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SpatialLineAdapter : ConnectiveAdapter,RT_Workspace.ILine
    {
        public SpatialLineAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private SpatialLine AdaptedObject => GetAdaptedObject<SpatialLine>();

        /// <summary>
        /// The H pair maps to the line's second end point (X2, Y2), and the L pair further down
        /// maps to its first end point (X1, Y1).
        /// </summary>
        public int DM_HX()
        {
            return AdaptedObject.X2();
        }

        public int DM_HY()
        {
            return AdaptedObject.Y2();
        }

        public bool DM_IsInferredFromHarness()
        {
            return AdaptedObject.IsInferredFromHarness;
        }

        public int DM_LX()
        {
            return AdaptedObject.X1();
        }

        public int DM_LY()
        {
            return AdaptedObject.Y1();
        }
    }
}
