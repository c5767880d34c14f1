using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// A cross sheet connector: a label whose symbol style can be chosen or customised.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICrossSheetConnector : ILabel, IGraphicalObject, IBasicContainer
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        Rt_Schematic.TCrossSheetConnectorStyle GetCrossSheetConnectorStyle();
        void SetCrossSheetConnectorStyle(Rt_Schematic.TCrossSheetConnectorStyle argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsCustomStyle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowNetName();
    }
}
