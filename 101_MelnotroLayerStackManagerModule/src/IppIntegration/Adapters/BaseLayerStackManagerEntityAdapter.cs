/*
 * Adapts a layer stack entity of a fixed object type to the stack-up document and routes its edits
 * through undo recording. Derived classes call Initialize to attach the document and services.
 * Until then, the document-backed properties return defaults and UpdateSource does nothing. Every
 * edit goes through UpdateSource, which wraps it in an undo scope.
 */
using System;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Module.IppIntegration.Adapters
{
    public abstract class BaseLayerStackManagerEntityAdapter : ILayerStackManagerEntity
    {
        private readonly ObjectType objectType;

        public BaseLayerStackManagerEntityAdapter(ObjectType objectType)
        {
            this.objectType = objectType;
        }

        public ObjectType GetEntityType()
        {
            return objectType;
        }

        /// <summary>
        /// The document is cast with as, so a document without the internal interface leaves
        /// StackupDocument null and the properties below fall back to their defaults.
        /// </summary>
        protected void Initialize(IStackupDocument stackupDocument, IUndoRecorder recorder, IUIService ui, IMessenger messenger)
        {
            this.StackupDocument = stackupDocument as IStackupDocumentInternal;
            this.Messenger = messenger;
            this.UndoRecorder = recorder;
            this.Uiservice = ui;
        }

        /// <summary>
        /// While this is true, UpdateSource drops updates entirely, so values set during setup
        /// neither run the action nor record undo frames.
        /// </summary>
        public bool Initializing { get; set; }

        protected IStackupDocumentInternal StackupDocument { get; private set; }

        protected IMessenger Messenger { get; private set; }

        protected IUndoRecorder UndoRecorder { get; private set; }

        protected IUIService Uiservice { get; private set; }

        public DimPreferences DimPreferences
        {
            get
            {
                return this.StackupDocument?.DimPreferences
                       ?? DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
            }
        }

        public bool IsRigidFlex2
        {
            get { return this.StackupDocument?.IsRigidFlex2 ?? false; }
        }

        public bool IsSingleLayerMode
        {
            get { return this.StackupDocument?.IsSingleLayerMode ?? false; }
        }

        /// <summary>
        /// The action is skipped, not deferred, when Initializing is set or either service is
        /// missing. With appendToPreFrame, the change joins the last undo frame and undoes together
        /// with the previous edit. If there is no last frame, it gets its own scope named
        /// actionName.
        /// </summary>
        protected void UpdateSource(string actionName, Action updateAction, bool appendToPreFrame = false)
        {
            if (Initializing || Uiservice == null || UndoRecorder == null)
            {
                return;
            }

            Uiservice.ExceptionBarrier(() =>
            {
                if (appendToPreFrame && UndoRecorder.LastFrame != null)
                {
                    using (var scope = UndoRecorder.AppendScope(UndoRecorder.LastFrame))
                    {
                        updateAction.Invoke();
                        // Complete is reached only if the action returns without throwing.
                        scope.Complete();
                    }
                }
                else
                {
                    using (var scope = UndoRecorder.BeginScope(actionName))
                    {
                        updateAction.Invoke();
                        scope.Complete();
                    }
                }
            });
        }
    }
}
