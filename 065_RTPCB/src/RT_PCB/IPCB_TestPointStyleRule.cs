/*
 * Declares the test point style rule's settings as getter and setter pairs, called on the host's
 * rule object through an IUnknown-based COM interface. The interface does not derive from
 * IDispatch, so each call binds by its position in the vtable, and reordering the pairs would send
 * every call to a different setting. PreserveSig is not set, so each method is marshalled as an
 * HRESULT call that returns its result through a trailing out parameter. A failing HRESULT turns
 * into an exception on the managed side.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_TestPointStyleRule: the settings of its kind (test point style) that
    /// the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_TestPointStyleRule : IPCB_Rule, IPCB_Primitive
    {
        TTestpointAllowedSideSet GetState_AllowedSide();

        void SetState_AllowedSide(TTestpointAllowedSideSet argValue);

        int GetState_BoardEdgeClearance();

        void SetState_BoardEdgeClearance(int argValue);

        int GetState_CompBodyClearance();

        void SetState_CompBodyClearance(int argValue);

        int GetState_DistanceToPadHoleCenter();

        void SetState_DistanceToPadHoleCenter(int argValue);

        int GetState_DistanceToViaHoleCenter();

        void SetState_DistanceToViaHoleCenter(int argValue);

        TCoordPoint GetState_GridOrigin();

        void SetState_GridOrigin(TCoordPoint argValue);

        int GetState_GridTolerance();

        void SetState_GridTolerance(int argValue);

        int GetState_MaxHoleSize();

        void SetState_MaxHoleSize(int argValue);

        int GetState_MaxSize();

        void SetState_MaxSize(int argValue);

        int GetState_MinHoleSize();

        void SetState_MinHoleSize(int argValue);

        int GetState_MinSize();

        void SetState_MinSize(int argValue);

        int GetState_MinSpacing();

        void SetState_MinSpacing(int argValue);

        int GetState_PreferedHoleSize();

        void SetState_PreferedHoleSize(int argValue);

        int GetState_PreferedSize();

        void SetState_PreferedSize(int argValue);

        int GetState_TestpointGrid();

        void SetState_TestpointGrid(int argValue);

        /// <summary>
        /// The host's flag crosses the boundary as a single byte. Without I1 the marshaller would
        /// expect a wider boolean and could misread the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TestpointUnderComponent();

        void SetState_TestpointUnderComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseGrid();

        void SetState_UseGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
