using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The layer a via's plane connection style is asked on when one style stands for all its
    /// layers.
    /// </summary>
    public static class TPlaneConnectionStyleLayerSingle
    {
        public static TV7_LayerWrapper eTPCS_MULTI_LAYER => TV7_LayerWrapper.MultiLayer();
    }
}
