/*
 * Relays view notifications to an inner IViewNotifier through a ContextSwitcher that starts in the
 * off-main-thread context. The inner notifier comes from a provider that is called lazily on first
 * use. Nested Notify_BeginUpdate/Notify_EndUpdate pairs are counted so that only the outermost
 * begin and end are forwarded. SetOwner runs on the main-thread context, and a null owner disposes
 * the relay. After Dispose the inner notifier is null, so every later notification returns without
 * doing anything.
 */
using System;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;
using Basic;
using RT_ClientServerInterface;
using RT_InteractiveProcess;
using SCHInterfaces;
using ExecutionContext = Melnotro.Sch.Base.Utils.ExecutionContext;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects
{
    public class ViewNotifier : IViewNotifier
    {
        private readonly ContextSwitcher contextSwitcher = new ContextSwitcher(ContextSwitcher.ExecutionContext.OffMainThread);
        /// <summary>
        /// Lazy defers calling the provider until the first forwarded notification. Dispose sets
        /// this field to null.
        /// </summary>
        private Lazy<IViewNotifier> viewNotifier;
        private int inUpdate;

        public ViewNotifier(Func<IViewNotifier> provider)
        {
            viewNotifier = new Lazy<IViewNotifier>(provider);
        }

        protected void Notify(Action<IViewNotifier> action)
        {
            // This check turns all notifications into no-ops after Dispose.
            if (viewNotifier == null)
                return;
            contextSwitcher.Invoke(() => action(viewNotifier.Value));
        }

        protected void Notify(Action<ILibraryViewNotifier> action)
        {
            if (viewNotifier == null)
                return;
            // The inner notifier reaches the action through an as-cast to ILibraryViewNotifier.
            contextSwitcher.Invoke(() => action(viewNotifier.Value as ILibraryViewNotifier));
        }

        public void Notify_BeginUpdate()
        {
            // Only the 0→1 transition forwards. For the calls Begin, Begin, End, End, the first
            // Begin and the last End are forwarded.
            if (++inUpdate == 1)
                Notify(n => n.Notify_BeginUpdate());
        }

        public void Notify_EndUpdate()
        {
            // An End with no matching Begin is still forwarded and the counter stays at 0.
            // Otherwise the counter is decremented and the call is forwarded when it reaches 0.
            if (inUpdate == 0 || --inUpdate == 0)
                Notify(n => n.Notify_EndUpdate());
        }

        public void Notify_ZoomRedraw() => Notify(n => n.Notify_ZoomRedraw());

        public void Notify_FullUpdate() => Notify(n => n.Notify_FullUpdate());

        public void Notify_FilterChanging() => Notify(n => n.Notify_FilterChanging());

        public void Notify_Export_ToScreen_Show(IGraphicalObject argGrafObject, bool argllowHandles, bool argllowGuideLines) =>
            Notify(n => n.Notify_Export_ToScreen_Show(argGrafObject, argllowHandles, argllowGuideLines));

        public void Notify_AddGrafObject(IGraphicalObject argGrafObject) =>
            Notify(n => n.Notify_AddGrafObject(argGrafObject));

        public void Notify_DeleteGrafObject(IGraphicalObject argGrafObject) =>
            Notify(n => n.Notify_DeleteGrafObject(argGrafObject));

        public void Notify_ZoomOnBoundingRectangle(IGraphicalObject argGrafObject) =>
            Notify(n => n.Notify_ZoomOnBoundingRectangle(argGrafObject));

        public void Notify_RedrawGrafObject(IGraphicalObject argGrafObject) =>
            Notify(n => n.Notify_RedrawGrafObject(argGrafObject));

        public void Notify_Update_ForGrafObject(IGraphicalObject argGrafObject) =>
            Notify(n => n.Notify_Update_ForGrafObject(argGrafObject));

        public void Notify_SelectionChanged(IGraphicalObject argGrafObject) =>
            Notify(n => n.Notify_SelectionChanged(argGrafObject));

        public void Notify_SetStateVirtualWorld(TCoordRect argCoordRect) =>
            Notify(n => n.Notify_SetStateVirtualWorld(argCoordRect));

        public void Notify_ZoomOnRectangle(TCoordRect argCoordRect) => Notify(n => n.Notify_ZoomOnRectangle(argCoordRect));

        public void Notify_ZoomOnCursor(TCoordRect argCoordRect) => Notify(n => n.Notify_ZoomOnCursor(argCoordRect));

        public void Notify_InvalidateRectangle(TCoordRect argCoordRect) => Notify(n => n.Notify_InvalidateRectangle(argCoordRect));

        public void Notify_BatchFastCrossSelectBegin() => Notify(n => n.Notify_BatchFastCrossSelectBegin());

        public void Notify_BatchFastCrossSelectEnd() => Notify(n => n.Notify_BatchFastCrossSelectEnd());

        public void Notify_SysBatchFastCrossSelectBegin() => Notify(n => n.Notify_SysBatchFastCrossSelectBegin());

        public void Notify_SysBatchFastCrossSelectEnd() => Notify(n => n.Notify_SysBatchFastCrossSelectEnd());

        public void Notify_PinChange() => Notify(n => n.Notify_PinChange());

        /// <summary>
        /// The explicit cast selects the IViewNotifier overload of Notify.
        /// </summary>
        public void Notify_YieldToView() => Notify((Action<IViewNotifier>) (n => n.Notify_YieldToView()));

        public void LockNotifications() => Notify((Action<IViewNotifier>) (n => n.LockNotifications()));

        public void UnLockNotifications() => Notify((Action<IViewNotifier>) (n => n.UnLockNotifications()));

        public void InteractiveProcessBegin(TInteractiveProcessType argInteractiveProcessType, object argWorkingObject) =>
            Notify(n => n.InteractiveProcessBegin(argInteractiveProcessType, argWorkingObject));

        public void InteractiveProcessEnd(TInteractiveProcessType argInteractiveProcessType, object argWorkingObject) =>
            Notify(n => n.InteractiveProcessEnd(argInteractiveProcessType, argWorkingObject));

        public void Notify_UnitsChanged() => Notify(n => n.Notify_UnitsChanged());

        public void Notify_SchLibraryCurrentPartChanged() => Notify(n => n.Notify_SchLibraryCurrentPartChanged());

        public void PointerProcessBegin() => Notify(n => n.PointerProcessBegin());

        public void PointerProcessEnd() => Notify(n => n.PointerProcessEnd());

        public void Notify_ScopeChanged() => Notify(n => n.Notify_ScopeChanged());

        public void DraggingBegin() => Notify(n => n.DraggingBegin());

        public void DraggingEnd() => Notify(n => n.DraggingEnd());

        public void Notify_BatchUpdateBegin() => Notify(n => n.Notify_BatchUpdateBegin());

        public void Notify_BatchUpdateEnd() => Notify(n => n.Notify_BatchUpdateEnd());

        public void Notify_InteractiveProcess(TInteractiveProcessType argInteractiveProcessType, int argNotificationCode) =>
            Notify(n => n.Notify_InteractiveProcess(argInteractiveProcessType, argNotificationCode));

        public void Notify_ShowObjectsProperties(object argData, string argViewProperties) =>
            Notify(n => n.Notify_ShowObjectsProperties(argData, argViewProperties));

        public void SetOwner(IServerDocument argServerDocument)
        {
            // Passing a null owner releases the inner notifier instead of forwarding the call.
            if (argServerDocument == null)
            {
                Dispose();
            }
            else
            {
                // The current context is saved, switched to the main-thread context for this
                // single call, and then restored.
                ContextSwitcher.ExecutionContext context = contextSwitcher.Context;
                contextSwitcher.Context = ContextSwitcher.ExecutionContext.OnMainThread;
                Notify(n => n.SetOwner(argServerDocument));
                contextSwitcher.Context = context;
            }
        }

        public void Notify_HarnessModelUpdated() => Notify(n => n.Notify_HarnessModelUpdated());

        public void Dispose()
        {
            // The inner notifier is released only if it was created, so disposing never calls the
            // provider just to release the result.
            if (viewNotifier != null && viewNotifier.IsValueCreated)
            {
                IViewNotifier obj = viewNotifier.Value;
                // The field is cleared before the release calls, so any notification made during
                // release returns early.
                viewNotifier = null;
                SchDataModel.Instance.Helper.FreeWrapper(obj);
                ComObjectReleaser.ReleaseComObject(obj);
            }

            // Also clears the field when the notifier was never created, so the provider is never
            // called after Dispose.
            viewNotifier = null;
        }
    }
}
