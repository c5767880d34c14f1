using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic object given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_GraphicalObjectHelper
    {
        public static void RotateBy90(ISch_GraphicalObject obj, rt_basic.TLocation argCenter, TRotationBy90 arg) => obj.RotateBy90(argCenter, arg);

        public static rt_basic.TLocation GetState_Location(ISch_GraphicalObject obj) => obj.GetState_Location();

        public static Basic.TCoordRect BoundingRectangle_Full(ISch_GraphicalObject obj) => obj.BoundingRectangle_Full();
    }
}
