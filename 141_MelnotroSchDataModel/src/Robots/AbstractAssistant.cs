/*
 * Provides the base for assistants that react to editor notifications. The single public entry,
 * HandleNotification, first asks the overridable CanHandleNotification filter. It then routes the
 * notification by its state code to one of many protected hook methods, all of which are empty
 * here. A subclass opts in by overriding CanHandleNotification to return true and overriding only
 * the hooks it needs. The context given at construction is kept for subclasses, and disposal uses
 * a public Dispose, a finalizer and a virtual Dispose(bool) that derived classes extend.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Interfaces;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.DataModel.Robots
{
    public abstract class AbstractAssistant : IAbstractAssistant
    {
        /// <summary>
        /// Shared services for the derived assistant, stored as given with no null check here.
        /// </summary>
        protected readonly IAssistantContext context;
        /// <summary>
        /// Set by the public Dispose before the virtual cleanup runs, so derived code can test it;
        /// the finalizer path never sets it.
        /// </summary>
        protected bool IsDisposed { get; private set; }

        protected AbstractAssistant(IAssistantContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization. It
        /// passes false so overrides know they are on the finalizer path and should release only
        /// unmanaged state.
        /// </summary>
        ~AbstractAssistant()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // Repeated calls return here, so Dispose(true) runs at most once per instance.
            if (IsDisposed)
            {
                return;
            }

            // The flag is raised before cleanup, so if an override throws, a later Dispose call
            // will not retry it. In that case SuppressFinalize is skipped and the finalizer will
            // still run Dispose(false).
            IsDisposed = true;
            Dispose(true);
            // Removes the instance from the finalization queue so the finalizer's Dispose(false)
            // does not follow the explicit cleanup.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty hook for subclasses; disposing is true when called from Dispose and false when
        /// called from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Gate checked by HandleNotification before any dispatch. Since the base returns false, an
        /// assistant that does not override this gets no hook calls at all.
        /// </summary>
        public virtual bool CanHandleNotification(IAssistantNotification notification)
        {
            return false; //default
        }

        /// <summary>
        /// Called for each notification by AssistantManager.Notify. The filter runs first, and then
        /// at most one hook is chosen from the state code.
        /// </summary>
        public void HandleNotification(IAssistantNotification notification)
        {
            if (!this.CanHandleNotification(notification))
            {
                return;
            }

            // State codes not listed below fall through the switch, which has no default, and are
            // ignored. For example, a code of kUndoRedo reaches only Handle_UndoRedo.
            switch (notification.GetState_Code())
            {
                case NotificationIdents.kInteractiveProcessBegin:
                    this.Handle_InteractiveProcessBegin(notification);
                    break;

                case NotificationIdents.kInteractiveProcessUpdate:
                    this.Handle_InteractiveProcessUpdate(notification);
                    break;

                case NotificationIdents.kInteractiveProcessStop:
                    this.Handle_InteractiveProcessStop(notification);
                    break;

                case NotificationIdents.kInteractiveProcessGoalAchieved:
                    this.Handle_InteractiveProcessGoalAchieved(notification);
                    break;

                case NotificationIdents.kInteractiveProcessCanceled:
                    this.Handle_InteractiveProcessCanceled(notification);
                    break;

                case NotificationIdents.kInteractivePlacementBegin:
                    Handle_InteractivePlacementBegin(notification);
                    break;

                case NotificationIdents.kInteractivePlacementPartial:
                    Handle_InteractivePlacementPartial(notification);
                    break;

                case NotificationIdents.kInteractivePlacementSuccess:
                    Handle_InteractivePlacementSuccess(notification);
                    break;

                case NotificationIdents.kInteractivePlacementAborted:
                    Handle_InteractivePlacementAborted(notification);
                    break;

                case NotificationIdents.kInteractivePlacementStop:
                    Handle_InteractivePlacementStop(notification);
                    break;

                case NotificationIdents.kEditPropertyBegin:
                    Handle_EditPropertyBegin(notification);
                    break;

                case NotificationIdents.kEditPropertySuccess:
                    Handle_EditPropertySuccess(notification);
                    break;

                case NotificationIdents.kEditPropertyAborted:
                    Handle_EditPropertyAborted(notification);
                    break;

                case NotificationIdents.kEditPropertyStop:
                    Handle_EditPropertyStop(notification);
                    break;

                case NotificationIdents.kEditLocationBegin:
                    Handle_EditLocationBegin(notification);
                    break;

                case NotificationIdents.kEditLocationSuccess:
                    Handle_EditLocationSuccess(notification);
                    break;

                case NotificationIdents.kEditLocationAborted:
                    Handle_EditLocationAborted(notification);
                    break;

                case NotificationIdents.kEditLocationStop:
                    Handle_EditLocationStop(notification);
                    break;

                case NotificationIdents.kEditTextInPlaceBegin:
                    Handle_EditTextInPlaceBegin(notification);
                    break;

                case NotificationIdents.kEditTextInPlaceSuccess:
                    Handle_EditTextInPlaceSuccess(notification);
                    break;

                case NotificationIdents.kEditTextInPlaceAborted:
                    Handle_EditTextInPlaceAborted(notification);
                    break;

                case NotificationIdents.kEditTextInPlaceStop:
                    Handle_EditTextInPlaceStop(notification);
                    break;

                // Delete has only begin and stop hooks, unlike the edit groups, which also report
                // success and aborted.
                case NotificationIdents.kDeleteBegin:
                    Handle_DeleteBegin(notification);
                    break;

                case NotificationIdents.kDeleteStop:
                    Handle_DeleteStop(notification);
                    break;

                case NotificationIdents.kClipboardPaste:
                    Handle_ClipboardPaste(notification);
                    break;

                case NotificationIdents.kClipboardClear:
                    Handle_ClipboardClear(notification);
                    break;

                case NotificationIdents.kUndoRedo:
                    Handle_UndoRedo(notification);
                    break;

                case NotificationIdents.kObjectPlace:
                    Handle_ObjectPlace(notification);
                    break;

                case NotificationIdents.kEditObjectList:
                    Handle_EditObjectList(notification);
                    break;
            }
        }

        /// <summary>
        /// Each Handle_ method below is an empty virtual hook matching one state code in the switch
        /// above. Overriding one has an effect only when CanHandleNotification also returns true
        /// for that notification.
        /// </summary>
        protected virtual void Handle_InteractiveProcessBegin(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_InteractiveProcessUpdate(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_InteractiveProcessStop(IAssistantNotification notification)
        {

        }

        protected virtual void Handle_InteractiveProcessGoalAchieved(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_InteractiveProcessCanceled(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_InteractivePlacementBegin(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_InteractivePlacementPartial(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_InteractivePlacementSuccess(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_InteractivePlacementAborted(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_InteractivePlacementStop(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditPropertyBegin(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditPropertySuccess(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditPropertyAborted(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditPropertyStop(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditLocationBegin(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditLocationSuccess(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditLocationAborted(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditLocationStop(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditTextInPlaceBegin(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditTextInPlaceSuccess(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditTextInPlaceAborted(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditTextInPlaceStop(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_DeleteBegin(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_DeleteStop(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_ClipboardPaste(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_ClipboardClear(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_UndoRedo(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_ObjectPlace(IAssistantNotification notification)
        {
        }

        protected virtual void Handle_EditObjectList(IAssistantNotification notification)
        {
        }
    }
}
