/*
 * Declares a COM-visible, IUnknown-based interface through which native callers read a layer
 * stack's id, name, type, flags and its layer, via-span and drill-span collections, and change its
 * name and two flags.
 */
using System;
using System.Runtime.InteropServices;
using Rt_LayerStackManager.Interfaces;
using RT_PCB;

namespace Rt_LayerStackManager.Interfaces
{
    [Guid("79DDD23D-43DB-4FA0-ADC5-0A190EFF63EE")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkLayerStack
    {
        /// <summary>
        /// Being IUnknown-based, clients bind to each method by its vtable slot in declaration
        /// order, so inserting or reordering methods breaks native callers built against this
        /// layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Id();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        TLayerStackType GetState_Type();
        /// <summary>
        /// I1 marshals the bool as a single byte instead of the default four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSymmetric();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsFlex();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsManaged();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayerCollection GetState_Layers();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkViaSpanCollection GetState_ViaSpans();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkDrillSpanCollection GetState_DrillSpans();
        void SetState_Name([MarshalAs(UnmanagedType.BStr), In] string argName);
        void SetState_IsSymmetric([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetState_IsFlex([MarshalAs(UnmanagedType.I1), In] bool argValue);
    }
}
