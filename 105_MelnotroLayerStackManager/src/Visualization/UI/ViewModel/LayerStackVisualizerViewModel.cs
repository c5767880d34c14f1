/*
 * Keeps the window's 3D layer stack visualizer in step with the document. Message handlers map ids
 * from selection, layer, via span and collection messages onto the document's stackup and choose
 * the matching refresh. Selection changes use Update, changes inside one stack use
 * RebuildSubStack, and collection changes use Rebuild. Bindable properties forward display options
 * to the visualizer and trigger the refresh each option needs. Subscriptions are added through the
 * base class hook and removed when the window closes.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Messaging;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.LayerStackManager.UI.ViewModels;
using System;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Visualization.UI.ViewModel
{
    public class LayerStackVisualizerViewModel :  DocumentViewModelBase
    {
        public readonly ILayerStackVisualizer LayerStackVisualizer;

        /// <summary>
        /// The visualizer is injected rather than created here, so its lifetime follows the
        /// container that supplies it.
        /// </summary>
        public LayerStackVisualizerViewModel(IDIContainer documentUIContainer, ILayerStackVisualizer layerStackVisualizer)
            : base(documentUIContainer)
        {
            LayerStackVisualizer = layerStackVisualizer;
        }

        public void OnWindowClosed()
        {
            // Without this, the handlers registered in SubscribeMessenger would keep running for a
            // closed window.
            UnsubscribeMessenger();
        }

        public void OnViewLoaded()
        {
            // Rebuild runs first so that UpdateCamera works on the freshly built scene.
            LayerStackVisualizer.Rebuild();
            LayerStackVisualizer.UpdateCamera();
        }

        #region Messaging

        protected override void SubscribeMessenger()
        {
            // Calling base first keeps the base subscriptions; every Register below is paired with
            // an Unregister of the same handler in UnsubscribeMessenger.
            base.SubscribeMessenger();

            // SelectionUIService messages
            Messenger.Register<SelectedStackChangedMessage>(this, OnSelectedSubstackChangedMessage);
            Messenger.Register<SelectedSectionChangedMessage>(this, OnSelectedSectionChangedMessage);

            // LayerService.
            Messenger.Register<LayerChangedMessage>(this, OnSublayerChangedMessage);

            // ViaSpanService.
            Messenger.Register<ViaSpanCollectionChangedMessage>(this, OnViaSpanCollectionChangedMessage);
            Messenger.Register<ViaSpanChangedMessage>(this, OnViaSpanChangedMessage);

            // LayerCollectionService.
            Messenger.Register<LayerCollectionChangedMessage>(this, OnLayerCollectionChangedMessage);

            // LayerStackCollectionService.
            Messenger.Register<LayerStackCollectionChangedMessage>(this, OnSubstackCollectionChangedMessage);
        }

        protected override void UnsubscribeMessenger()
        {
            // Must mirror SubscribeMessenger exactly; a handler added there but missing here stays
            // registered after the window closes.
            base.UnsubscribeMessenger();

            // SelectionUIService messages
            Messenger.Unregister<SelectedStackChangedMessage>(this, OnSelectedSubstackChangedMessage);
            Messenger.Unregister<SelectedSectionChangedMessage>(this, OnSelectedSectionChangedMessage);

            // LayerService.
            Messenger.Unregister<LayerChangedMessage>(this, OnSublayerChangedMessage);

            // ViaSpanService.
            Messenger.Unregister<ViaSpanCollectionChangedMessage>(this, OnViaSpanCollectionChangedMessage);
            Messenger.Unregister<ViaSpanChangedMessage>(this, OnViaSpanChangedMessage);

            // LayerCollectionService.
            Messenger.Unregister<LayerCollectionChangedMessage>(this, OnLayerCollectionChangedMessage);

            // LayerStackCollectionService.
            Messenger.Unregister<LayerStackCollectionChangedMessage>(this, OnSubstackCollectionChangedMessage);
        }

        /// <summary>
        /// Returns null for a null id or an id absent from the stackup's stack dictionary, and
        /// otherwise the stack stored under that id, so callers need only a null check.
        /// </summary>
        private ILayerStack GetSubstackById(Guid? id)
        {
            if (id != null && Document.Stackup.Stacks.Dictionary.ContainsKey(id.Value))
                return Document.Stackup.Stacks.Dictionary[id.Value];

            return null;
        }

        /// <summary>
        /// Two-level lookup: it finds the branch by BranchId, then the section within that branch
        /// by Id; a null id, an unknown branch or an unknown section each give null.
        /// </summary>
        private IBranchSection GetBranchSectionById(BranchSectionId? id)
        {
            if (id != null &&
                Document.Stackup.Branches.TryGetByKey(id.Value.BranchId, out var k) &&
                k.BranchSections.TryGetByKey(id.Value.Id, out var s))
            {
                return s;
            }

            return null;
        }

        void OnSelectedSubstackChangedMessage(SelectedStackChangedMessage message)
        {
            var substack = GetSubstackById(message.SelectedStackId);
            // Unknown ids are ignored, leaving the previous selection in place; a selection change
            // only needs Update, not a rebuild.
            if (substack != null)
            {
                LayerStackVisualizer.SelectedSubStack = substack;
                LayerStackVisualizer.Update();
            }
        }

        void OnSelectedSectionChangedMessage(SelectedSectionChangedMessage message)
        {
            var section = GetBranchSectionById(message.SelectedSectionId);
            if (section != null)
            {
                LayerStackVisualizer.SelectedBranchSection = section;
                LayerStackVisualizer.Update();
            }
        }

        /// <summary>
        /// Only the stack that owns the changed layer is rebuilt; the stack id is taken from the
        /// layer id.
        /// </summary>
        void OnSublayerChangedMessage(LayerChangedMessage message)
        {
            var substack = GetSubstackById(message.LayerId.StackId);
            if (substack != null)
                LayerStackVisualizer.RebuildSubStack(substack);
        }

        /// <summary>
        /// Via span changes likewise rebuild only the stack named in the message.
        /// </summary>
        void OnViaSpanCollectionChangedMessage(ViaSpanCollectionChangedMessage message)
        {
            var substack = GetSubstackById(message.StackId);
            if (substack != null)
                LayerStackVisualizer.RebuildSubStack(substack);
        }

        void OnViaSpanChangedMessage(ViaSpanChangedMessage message)
        {
            var substack = GetSubstackById(message.ViaSpanId.StackId);
            if (substack != null)
                LayerStackVisualizer.RebuildSubStack(substack);
        }

        /// <summary>
        /// Collection-level changes rebuild the entire scene rather than a single stack.
        /// </summary>
        void OnLayerCollectionChangedMessage(LayerCollectionChangedMessage message)
        {
            LayerStackVisualizer.Rebuild();
        }

        void OnSubstackCollectionChangedMessage(LayerStackCollectionChangedMessage message)
        {
            LayerStackVisualizer.Rebuild();
        }
        
        #endregion

        #region Properties

        /// <summary>
        /// Exposed to the view as ShowRealLayerHeight while the visualizer calls it
        /// ShowRealLayerThickness; this setter and AddSpaceBetweenLayers both call Rebuild and then
        /// UpdateCamera.
        /// </summary>
        public bool ShowRealLayerHeight
        {
            get => LayerStackVisualizer.ShowRealLayerThickness;
            set
            {
                LayerStackVisualizer.ShowRealLayerThickness = value;
                LayerStackVisualizer.Rebuild();
                LayerStackVisualizer.UpdateCamera();
            }
        }

        public bool AddSpaceBetweenLayers
        {
            get => LayerStackVisualizer.AddSpaceBetweenLayers;
            set
            {
                LayerStackVisualizer.AddSpaceBetweenLayers = value;
                LayerStackVisualizer.Rebuild();
                LayerStackVisualizer.UpdateCamera();
            }
        }

        /// <summary>
        /// Calls Rebuild but leaves the camera as it is.
        /// </summary>
        public bool ShowStraightConductors
        {
            get => LayerStackVisualizer.ShowStraightConductors;
            set
            {
                LayerStackVisualizer.ShowStraightConductors = value;
                LayerStackVisualizer.Rebuild();
            }
        }

        /// <summary>
        /// Forwarded with no refresh and no change notification; the same holds for
        /// IsCameraOrthographic.
        /// </summary>
        public bool ManualCameraControl
        {
            get => LayerStackVisualizer.ManualCameraControl;
            set
            {
                LayerStackVisualizer.ManualCameraControl = value;
            }
        }

        /// <summary>
        /// The only property here that raises PropertyChanged, so bindings see the change even when
        /// it is set from code.
        /// </summary>
        public bool ShowIn3D
        {
            get => LayerStackVisualizer.ShowIn3D;
            set
            {
                LayerStackVisualizer.ShowIn3D = value;
                OnPropertyChanged(nameof(ShowIn3D));
            }
        }

        public bool IsCameraOrthographic
        {
            get => LayerStackVisualizer.IsCameraOrthographic;
            set
            {
                LayerStackVisualizer.IsCameraOrthographic = value;
            }
        }

        /// <summary>
        /// Inverts ShowOnlySelectedSubStack, so setting ShowFullStack to true sets it to false; the
        /// setter calls Update rather than Rebuild, then UpdateCamera.
        /// </summary>
        public bool ShowFullStack
        {
            get => !LayerStackVisualizer.ShowOnlySelectedSubStack;
            set
            {
                LayerStackVisualizer.ShowOnlySelectedSubStack = !value;
                LayerStackVisualizer.Update();
                LayerStackVisualizer.UpdateCamera();
            }
        }

        /// <summary>
        /// Like ShowFullStack, refreshes with Update and then UpdateCamera.
        /// </summary>
        public bool ShowLayerNames
        {
            get => LayerStackVisualizer.ShowLayerNames;
            set
            {
                LayerStackVisualizer.ShowLayerNames = value;
                LayerStackVisualizer.Update();
                LayerStackVisualizer.UpdateCamera();
            }
        }

        #endregion
    }
}
