using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's room (confinement constraint): the outline's points, as polygon segments.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ConfinementConstraint : IPCB_Rule, IPCB_Primitive
    {
        int GetState_PointCount();

        void SetState_PointCount(int argValue);

        TPolySegment GetState_Segments(int argI);

        void SetState_Segments(int argI, TPolySegment argValue);

        void SetState_ConstraintLayer(TV6_Layer argValue);

        void SetState_Kind(TConfinementStyle argValue);

        void SetState_LockComponents([MarshalAs(UnmanagedType.I1)] bool argValue);

        // The room's bounds, kind and component lock as 038's room mapping reads them.
        Basic.TCoordRect GetState_BoundingRectangle();

        void SetState_BoundingRectangle(Basic.TCoordRect argValue);

        TV6_Layer GetState_ConstraintLayer();

        TConfinementStyle GetState_Kind();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockComponents();

        /// <summary>
        /// Lets the user draw the room's outline anew in a view of the board.
        /// </summary>
        void RedefineShape(IPCB_Board argBoard, IPCB_GraphicalView argView);

        // The room's constraint kind (as an integer), the components it confines (added to the given
        // list; false when there are none) and the arranging of those components inside the room.
        int GetState_ConstraintKind();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetConfinedComponents([MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argComponents);
        void ArrangeComponents();
    }
}
