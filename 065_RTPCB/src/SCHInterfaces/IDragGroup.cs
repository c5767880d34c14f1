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
    /// A group of objects dragged together.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragGroup
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void SetupToMoveObject([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObjectToMove);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasLockedObject();
        void DoFinalize();
        void PrepareForInteractive();
        void UpdateAfterInteractive([MarshalAs(UnmanagedType.I1)] bool argInteractiveResult);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument SchDocument();
    }
}
