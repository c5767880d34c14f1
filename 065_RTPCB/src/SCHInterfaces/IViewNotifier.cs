/*
 * Declares a COM interface through which a view is notified of updates, redraws, object additions,
 * deletions and selection changes, zooms and invalidated coordinate rectangles. Many members come
 * in Begin/End or Lock/UnLock pairs bracketing batches, interactive and pointer processes and
 * dragging. SetOwner binds it to a server document.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_ClientServerInterface;
using RT_InteractiveProcess;

namespace SCHInterfaces
{
    [Guid("C2E80D9D-6A54-43A9-8131-527375D48197")][ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotifier
    {
       /// <summary>
       /// Begin and End members are separate calls with no shared token, so pairing them is left to
       /// the caller.
       /// </summary>
       void Notify_BeginUpdate();
       void Notify_EndUpdate();
       void Notify_ZoomRedraw();
       void Notify_FullUpdate();
       void Notify_FilterChanging();
       void Notify_Export_ToScreen_Show([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, [MarshalAs(UnmanagedType.I1)] bool argllowHandles, [MarshalAs(UnmanagedType.I1)] bool argllowGuideLines);
       void Notify_AddGrafObject([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);
       void Notify_DeleteGrafObject([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);
       void Notify_ZoomOnBoundingRectangle([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);
       void Notify_RedrawGrafObject([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);
       void Notify_Update_ForGrafObject([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);
       void Notify_SelectionChanged([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);
       /// <summary>
       /// These four take a TCoordRect by value marked In, so no rectangle is passed back to the
       /// caller.
       /// </summary>
       void Notify_SetStateVirtualWorld([In] TCoordRect argCoordRect);
       void Notify_ZoomOnRectangle([In] TCoordRect argCoordRect);
       void Notify_ZoomOnCursor([In] TCoordRect argCoordRect);
       void Notify_InvalidateRectangle([In] TCoordRect argCoordRect);
       /// <summary>
       /// Two parallel pairs exist for fast cross-select batches, one with a Sys prefix; each has
       /// its own Begin and End.
       /// </summary>
       void Notify_BatchFastCrossSelectBegin();
       void Notify_BatchFastCrossSelectEnd();
       void Notify_SysBatchFastCrossSelectBegin();
       void Notify_SysBatchFastCrossSelectEnd();
       void Notify_PinChange();
       void Notify_YieldToView();
       /// <summary>
       /// Lock and UnLock take no arguments and return nothing, so no nesting depth is reported
       /// back.
       /// </summary>
       void LockNotifications();
       void UnLockNotifications();
       /// <summary>
       /// The working object is typed as object and marshalled as an interface pointer, so any COM
       /// object can be supplied; InteractiveProcessEnd takes the same two arguments.
       /// </summary>
       void InteractiveProcessBegin([In] TInteractiveProcessType argInteractiveProcessType, [In][MarshalAs(UnmanagedType.Interface)] object argWorkingObject);
       void InteractiveProcessEnd([In] TInteractiveProcessType argInteractiveProcessType, [In][MarshalAs(UnmanagedType.Interface)] object argWorkingObject);
       void Notify_UnitsChanged();
       void Notify_SchLibraryCurrentPartChanged();
       void PointerProcessBegin();
       void PointerProcessEnd();
       void Notify_ScopeChanged();
       void DraggingBegin();
       void DraggingEnd();
       void Notify_BatchUpdateBegin();
       void Notify_BatchUpdateEnd();
       /// <summary>
       /// Unlike the Begin/End pair, this takes an integer notification code with the process type
       /// instead of a working object.
       /// </summary>
       void Notify_InteractiveProcess([In] TInteractiveProcessType argInteractiveProcessType, [In] int argNotificationCode);
       /// <summary>
       /// View properties arrive as a BSTR next to an untyped data object.
       /// </summary>
       void Notify_ShowObjectsProperties([In][MarshalAs(UnmanagedType.Interface)] object argData, [In][MarshalAs(UnmanagedType.BStr)] string argViewProperties);
       /// <summary>
       /// Takes the owning server document as an interface pointer.
       /// </summary>
       void SetOwner([In][MarshalAs(UnmanagedType.Interface)] IServerDocument argServerDocument);
       void Notify_HarnessModelUpdated();
    }
}
