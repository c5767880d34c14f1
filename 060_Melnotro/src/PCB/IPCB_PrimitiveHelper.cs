/*
 * Static pass-throughs that take a primitive as their first argument, call the same-named member
 * on it and return its result unchanged. This lets callers use them wherever a method taking the
 * primitive as a parameter is needed. Nothing is checked or converted, and a null primitive fails
 * at the call.
 */
using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a primitive given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_PrimitiveHelper
    {
        public static TObjectId GetState_ObjectID(IPCB_Primitive primitive) => primitive.GetState_ObjectID();

        public static TViewableObjectID GetState_ViewableObjectID(IPCB_Primitive primitive) => primitive.GetState_ViewableObjectID();

        public static TV6_Layer GetState_Layer(IPCB_Primitive primitive) => primitive.GetState_Layer();

        public static void SetState_Layer(IPCB_Primitive primitive, TV6_Layer argLayer) => primitive.SetState_Layer(argLayer);

        public static TV7_Layer GetState_V7Layer(IPCB_Primitive primitive) => primitive.GetState_V7Layer();

        public static IPCB_Board GetState_Board(IPCB_Primitive primitive) => primitive.GetState_Board();

        public static IPCB_Net GetState_Net(IPCB_Primitive primitive) => primitive.GetState_Net();

        public static IPCB_Polygon GetState_Polygon(IPCB_Primitive primitive) => primitive.GetState_Polygon();

        public static IPCB_Component GetState_Component(IPCB_Primitive primitive) => primitive.GetState_Component();

        public static bool GetState_Moveable(IPCB_Primitive primitive) => primitive.GetState_Moveable();

        public static TCoordRect BoundingRectangle(IPCB_Primitive primitive) => primitive.BoundingRectangle();

        public static TCoordRect BoundingRectangleForSelection(IPCB_Primitive primitive) => primitive.BoundingRectangleForSelection();

        /// <summary>
        /// Both arguments pass through as given, with no check of the axis value or the mirror
        /// operation.
        /// </summary>
        public static void FlipXY(IPCB_Primitive primitive, int argxis, TMirrorOperation argMirrOp) => primitive.FlipXY(argxis, argMirrOp);
    }
}
