/*
 * Separate early-bound COM interface for dimension save and load work: it holds the
 * reference-count setter that IPCB_Dimension2 lacks, transforms a reference against a primitive,
 * prepares references, repositions primitives, and returns the text object.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    [ComVisible(true), Guid("3513FD61-05C4-41F1-AB91-1531F871882D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Dimension_SaveLoadParameters
    {
        void SetState_References_Count(int argValue);
        void TransformReferance([In] TDimensionReference argReferance, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        void References_PrepareForSave();
        void RepositionDimensionPrimitives();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Text GetState_Text();
    }
}
