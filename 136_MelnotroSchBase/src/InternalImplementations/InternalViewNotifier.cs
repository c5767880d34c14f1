/*
 * Satisfies IViewNotifier with empty members only, so every notification is accepted and dropped.
 * It keeps no state, so begin/end pairs, lock/unlock pairs and dragging or pointer brackets may
 * arrive in any order or number without effect.
 * InternalSchDataModelHelper.Document_CreateViewNotifier returns a new instance of this class for
 * each document.
 */
using Basic;
using RT_InteractiveProcess;
using RT_ClientServerInterface;
using SCHInterfaces;

namespace Melnotro.Sch.Base.InternalImplementations;

public class InternalViewNotifier : IViewNotifier
{
    /// <summary>
    /// No update depth is counted, so an unmatched begin or end call changes nothing.
    /// </summary>
    public void Notify_BeginUpdate()
    {
    }

    public void Notify_EndUpdate()
    {
    }

    public void Notify_ZoomRedraw()
    {
    }

    public void Notify_FullUpdate()
    {
    }

    public void Notify_FilterChanging()
    {
    }

    public void Notify_Export_ToScreen_Show(IGraphicalObject grafObject, bool allowHandles, bool allowGuideLines)
    {
    }

    /// <summary>
    /// Objects added, deleted or redrawn are not tracked, so nothing here reflects a document's
    /// contents.
    /// </summary>
    public void Notify_AddGrafObject(IGraphicalObject grafObject)
    {
    }

    public void Notify_DeleteGrafObject(IGraphicalObject grafObject)
    {
    }

    public void Notify_ZoomOnBoundingRectangle(IGraphicalObject grafObject)
    {
    }

    public void Notify_RedrawGrafObject(IGraphicalObject grafObject)
    {
    }

    public void Notify_Update_ForGrafObject(IGraphicalObject grafObject)
    {
    }

    public void Notify_SelectionChanged(IGraphicalObject grafObject)
    {
    }

    /// <summary>
    /// Rectangles passed for zooming or invalidation are discarded; no view area is kept.
    /// </summary>
    public void Notify_SetStateVirtualWorld(TCoordRect coordRect)
    {
    }

    public void Notify_ZoomOnRectangle(TCoordRect coordRect)
    {
    }

    public void Notify_ZoomOnCursor(TCoordRect coordRect)
    {
    }

    public void Notify_InvalidateRectangle(TCoordRect coordRect)
    {
    }

    public void Notify_BatchFastCrossSelectBegin()
    {
    }

    public void Notify_BatchFastCrossSelectEnd()
    {
    }

    public void Notify_SysBatchFastCrossSelectBegin()
    {
    }

    public void Notify_SysBatchFastCrossSelectEnd()
    {
    }

    public void Notify_PinChange()
    {
    }

    public void Notify_YieldToView()
    {
    }

    /// <summary>
    /// Nothing is ever sent, so locking and unlocking have no effect and need not be balanced.
    /// </summary>
    public void LockNotifications()
    {
    }

    public void UnLockNotifications()
    {
    }

    /// <summary>
    /// The process type and working object are not stored, so InteractiveProcessEnd does not need
    /// to match an earlier begin.
    /// </summary>
    public void InteractiveProcessBegin(TInteractiveProcessType interactiveProcessType, object workingObject)
    {
    }

    public void InteractiveProcessEnd(TInteractiveProcessType interactiveProcessType, object workingObject)
    {
    }

    public void Notify_UnitsChanged()
    {
    }

    public void Notify_SchLibraryCurrentPartChanged()
    {
    }

    public void PointerProcessBegin()
    {
    }

    public void PointerProcessEnd()
    {
    }

    public void Notify_ScopeChanged()
    {
    }

    public void DraggingBegin()
    {
    }

    public void DraggingEnd()
    {
    }

    public void Notify_BatchUpdateBegin()
    {
    }

    public void Notify_BatchUpdateEnd()
    {
    }

    public void Notify_InteractiveProcess(TInteractiveProcessType interactiveProcessType, int notificationCode)
    {
    }

    public void Notify_ShowObjectsProperties(object data, string viewProperties)
    {
    }

    /// <summary>
    /// The owner document is not kept, so one instance may be used with any document.
    /// </summary>
    public void SetOwner(IServerDocument serverDocument)
    {
    }

    public void Notify_HarnessModelUpdated()
    {
    }
}
