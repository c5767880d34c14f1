using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// A link inside rich text.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRTFLink : IRectangularEntryContainer, IRectangle, IGraphicalObject, IBasicContainer
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Collapsed();
        void SetState_Collapsed([MarshalAs(UnmanagedType.I1)] bool argValue);
        TCoordRect GetState_CollapseButtonRectangle();
        void SetState_PageSizeForSheet([MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument);
    }
}
