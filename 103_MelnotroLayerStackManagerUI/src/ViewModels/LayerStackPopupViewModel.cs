/*
 * Holds an editable copy of one layer stack's properties for a popup, and passes itself to the
 * stack editor as ILayerStackData when applied. UpdateFromSourceCore copies the values from the
 * source stack and then resets the state tracker, so HasAffectedObjects reports only edits made
 * after that load. Apply needs edit rights, a tracked change and no validation errors. A
 * LayerStackChangedMessage for this document and stack reloads the copy. Cancel reloads only when
 * something changed, then closes the popup.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Data;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Controls;
using Melnotro.LayerStackManager.UI.Properties;
using System.Windows.Input;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    public class LayerStackPopupViewModel : DocumentViewChildViewModelBase, ILayerStackData
    {
        public LayerStackPopupViewModel(LayerStackViewModel layerStackViewModel, ILayerStack stack)
            : base(layerStackViewModel)
        {
            this.SourceStack = stack;
            // Tracks this view model itself. CanApply and Cancel ask it whether any tracked state
            // changed since the last Reset.
            this.StateTracker = new ObjectGraphStateTracker<LayerStackPopupViewModel>(this, vm => vm);

            // The popup button arrives as the command parameter, so Apply and Cancel can close it
            // themselves.
            this.ApplyCommand = new RelayCommand<ToggleButtonWithPopup>(Apply, p => CanApply());
            this.CancelCommand = new RelayCommand<ToggleButtonWithPopup>(Cancel, p => CanCancel());
        }

        private ILayerStack SourceStack { get; }

        private ObjectStateTracker StateTracker { get; }

        private string name;
        public Guid Id => this.SourceStack.Id;
        public string Name { get => this.name; set => this.SetAndNotify(ref this.name, value); }


        private string displayName;
        public string DisplayName { get => this.displayName; private set => this.SetAndNotify(ref this.displayName, value); }

        private LayerStackType type;
        public LayerStackType Type { get => this.type; private set => this.SetAndNotify(ref this.type, value); }

        private bool isFlex;
        public bool IsFlex { get => this.isFlex; set => this.SetAndNotify(ref this.isFlex, value); }

        private bool isSymmetric;
        public bool IsSymmetric { get => this.isSymmetric; set => this.SetAndNotify(ref this.isSymmetric, value); }

        private bool isManaged;
        public bool IsManaged { get => this.isManaged; private set => this.SetAndNotify(ref this.isManaged, value); }

        private bool canEdit;
        public bool CanEdit { get => this.canEdit; set => this.SetAndNotify(ref this.canEdit, value); }

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();

            this.Messenger.Register<LayerStackChangedMessage>(this, this.OnLayerStackChangedMessage);
        }

        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();

            this.Messenger.Unregister<LayerStackChangedMessage>(this, this.OnLayerStackChangedMessage);
        }

        private void OnLayerStackChangedMessage(LayerStackChangedMessage message)
        {
            // Messages for other documents or other stacks are ignored, so edits in this popup
            // survive changes elsewhere.
            if (message.DocumentId != this.Document.DocumentId || message.StackId != this.SourceStack.Id) { return; }
            this.UpdateFromSource();
        }

        protected override void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);
            this.Name = this.SourceStack.Name;
            // The display name comes from the stackup info service, not the stack. The
            // null-forgiving operator assumes that service is present.
            this.DisplayName = this.Document.StackupInfoService!.GetLayerStackDisplayName(this.SourceStack.Id);
            this.Type = this.SourceStack.Type;
            this.IsFlex = this.SourceStack.IsFlex;
            this.IsSymmetric = this.SourceStack.IsSymmetric;
            // Writes the field directly, without change notification, because the value is only
            // read back through ILayerStackData.
            this.libraryCompliance = this.SourceStack.LibraryCompliance;
            // Editing is allowed only when the document has a stack editor. Without one, CanApply
            // stays false.
            this.CanEdit = this.Document.DocumentEditor?.StackEditor != null;
            // Reset must come last so the assignments above become the baseline rather than
            // counting as edits.
            this.StateTracker.Reset();
        }

        Guid ILayerStackData.Id => this.Id;
        string ILayerStackData.Name => this.Name;
        Guid? ILayerStackData.TemplateId => this.SourceStack.TemplateId;
        // Not edited in the popup: the stack keeps the source's value when the popup applies.
        private bool libraryCompliance;
        bool ILayerStackData.LibraryCompliance { get => this.libraryCompliance; set => this.libraryCompliance = value; }
        /// <summary>
        /// The layer, via span and drill span collections all return null, so this object supplies
        /// no layer or span collections to UpdateStack.
        /// </summary>
        IReadOnlyHashedList<Guid, ILayerData>? ILayerStackData.Layers => null;
        IReadOnlyHashedList<Guid, IViaSpanData>? ILayerStackData.ViaSpans => null;
        IReadOnlyHashedList<Guid, IDrillSpanData>? ILayerStackData.DrillSpans => null;

        public ICommand ApplyCommand { get; }
        public ICommand CancelCommand { get; }

        private void Apply(ToggleButtonWithPopup popupButton)
        {
            // The action name is formatted with DisplayName. Close follows UpdateStack inside the
            // same action, so an exception from UpdateStack leaves the popup open.
            this.UpdateSource(
                string.Format(Resources.UIAction_ChangeStackProperties, this.DisplayName),
                () =>
                {
                    this.Document.DocumentEditor.StackEditor!.UpdateStack(this);
                    popupButton.Close();
                });
        }

        private bool CanApply()
        {
            // Example: right after a reload HasAffectedObjects is false, so Apply stays disabled
            // until a property such as IsFlex changes. A validation error blocks it even then.
            return this.CanEdit && this.StateTracker.HasAffectedObjects() && !this.HasErrors;
        }

        private void Cancel(ToggleButtonWithPopup popup)
        {
            this.UIService.ExceptionBarrier(() =>
            {
                // Edits are reverted by reloading from the source only when something changed. The
                // popup closes either way, inside the exception barrier.
                if (this.StateTracker.HasAffectedObjects()) { this.UpdateFromSource(); }
                popup.Close();
            });
        }

        private bool CanCancel()
        {
            // Cancel is always enabled, even with no pending edits.
            return true;
        }
    }
}
