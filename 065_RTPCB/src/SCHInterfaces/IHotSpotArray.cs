/*
 * Declares a COM collection of hot-spot locations and hot-spot lines gathered from graphical
 * objects. It offers nearest-point and rectangle-filter queries over them and keeps lists of
 * objects tied to each entry. Callers fill it through the AddObjectHotSpots variants,
 * AddSingleLocation or AddLine. They read entries by index against GetState_Count or
 * GetState_LineCount, clear it with Reset and shift it with MoveBy.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AFF9C569-B81D-4955-AFC0-A46C753D6147")]
    public interface IHotSpotArray
    {
        void AddObjectHotSpots([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);
        void AddObjectHotSpots_OnlyElectrical([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argnObject);
        void AddObjectHotSpots_NoBusObject([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argnObject);
        void AddObjectHotSpots_OnlyBusObject([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argnObject);
        void AddObjectHotSpots_OnlyHarnessObject([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argnObject);
        void Reset();
        void RemoveRedundantLocations();
        int GetState_Count();
        TLocation GetState_HotSpot(int argIndex);
        void AddSingleLocation(TLocation argLocation);
        void AddLine(TLocation argL1, TLocation argL2, [In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        /// <summary>
        /// Object lists cross the boundary as ISafeInterfaceList interfaces. The Add methods take a
        /// list supplied by the caller, while the matching GetState_ methods return one.
        /// </summary>
        void AddObjectsAtHotSpotLine(int argIndex, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argObjectsList);
        int GetState_LineCount();
        THotSpotLine GetState_HotSpotLine(int argIndex);
        /// <summary>
        /// The one-byte boolean result and the ref location come back together. C# requires the ref
        /// TLocation to be assigned before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClosestHotSpotToLocation([In] TLocation argSourceLocation, ref TLocation argTargetLocation);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClosestGriddedHotSpot([In] TLocation argSourceLocation, int argGridSize, ref TLocation argTargetLocation);
        int GetState_AllLocationIndexCount([In] TLocation argSourceLocation);
        int GetState_AllLocationIndex([In] TLocation argSourceLocation, int argIndex);
        int GetState_AllLocationOnHotSpot([In] TLocation argSourceLocation);
        int SetState_HotSpotFilter([In] Basic.TCoordRect argFilterRect);
        int GetState_HotSpotFilterNext();
        void SetState_HotSpot(int argIndex, [In] TLocation argValue);
        void AddObjectsAtHotSpot(int argIndex, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argObjectsList);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SafeInterfaceList.ISafeInterfaceList GetState_HotSpotObjects(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SafeInterfaceList.ISafeInterfaceList GetState_HotSpotLineObjects(int argIndex);
        void MoveBy(int argX, int argY);
    }
}
