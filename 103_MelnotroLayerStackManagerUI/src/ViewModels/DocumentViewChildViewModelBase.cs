using System;

using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Transactions;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.Services;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    ///     Base class for View Models of child views of specific document views.
    /// </summary>
    public abstract class DocumentViewChildViewModelBase
        : ViewModelBase, IDocumentViewChildViewModel
    {
        /// <summary>
        ///     Grid settings provider.
        /// </summary>
        private Lazy<IEntityGridSettingsIdProvider> gridSettingsIdProvider;

        /// <summary>
        ///     Initializes new instance of <see cref="DocumentViewChildViewModelBase" />.
        /// </summary>
        public DocumentViewChildViewModelBase(DocumentViewModelBase documentViewModel)
            : base(
                documentViewModel.DocumentUIContainer,
                documentViewModel
            )
        {
            this.DocumentViewModel = documentViewModel;
            // The provider is created lazily because CreateGridSettingsProvider is virtual and
            // reads FullViewPath. Calling it inside the constructor would run a derived override
            // before the derived constructor has set its own fields.
            gridSettingsIdProvider = new Lazy<IEntityGridSettingsIdProvider>(CreateGridSettingsProvider);
        }

        /// <summary>
        ///     Initializes new instance of <see cref="DocumentViewChildViewModelBase" />.
        /// </summary>
        public DocumentViewChildViewModelBase(DocumentViewChildViewModelBase parentViewModel)
            : base(
                parentViewModel.DocumentViewModel.DocumentUIContainer,
                parentViewModel
            )
        {
            // A nested child reuses the top-level document view model of its parent, so every
            // level of nesting reaches the same document and undo scope.
            this.DocumentViewModel = parentViewModel.DocumentViewModel;
            // Same lazy creation as the other constructor, so both construction paths defer the
            // virtual call in the same way.
            gridSettingsIdProvider = new Lazy<IEntityGridSettingsIdProvider>(CreateGridSettingsProvider);
        }

        /// <summary>
        ///     Gets parent <see cref="DocumentViewModelBase" />.
        /// </summary>
        public DocumentViewModelBase DocumentViewModel { get; }

        /// <inheritdoc />
        IDocumentViewModel IDocumentViewChildViewModel.DocumentViewModel => this.DocumentViewModel;

        /// <summary>
        /// Gets display name of the view to be used in tab.
        /// </summary>
        public virtual string ViewDisplayName => this.GetType().Name;

        /// <summary>
        ///     Gets main document.
        /// </summary>
        public IStackupDocumentInternal Document => DocumentViewModel.Document;

        /// <summary>
        ///     Gets material library of embedded in document.
        /// </summary>
        public Melnotro.MaterialLibrary.IMaterialLibrary MaterialLibrary => this.Document.MaterialLibrary;

        /// <summary>
        ///     Gets if document set is rigid-flex (with features)
        /// </summary>
        public bool IsRigidFlex2 => Document.IsRigidFlex2;

        /// <summary>
        /// Gets if view is visible in active document structure mode.
        /// </summary>
        public bool IsViewVisible => GetIsViewVisible();

        /// <summary>
        /// Gets rule if view is visible in active document structure mode.
        /// </summary>
        private bool GetIsViewVisible()
        {
            // Only a rigid-flex document shows the "Board" part as its own view. When that part is
            // selected there, only the view whose ViewId is "Board" stays visible and every other
            // child view hides.
            if (DocumentViewModel.SelectedDocumentPartViewId == "Board" &&
                IsRigidFlex2)
                return ViewId == "Board";

            // In every other case the "Board" view is hidden and all other views are visible. That
            // covers a document that is not rigid-flex, and a rigid-flex document with a different
            // part selected.
            return ViewId != "Board";
        }

        /// <summary>
        ///     Gets if part of layer stackup tabs is enabled
        /// </summary>
        public bool IsLayerStackNotSelected => 
            !DocumentViewModel.SelectedStackId.HasValue && !DocumentViewModel.IsSelectedBlankSection;

        /// <inheritdoc />
        public IEntityGridSettingsIdProvider GridSettingsIdProvider => this.gridSettingsIdProvider.Value;

        /// <summary>
        ///     Override this methods to provide custom version of grid settings provider.
        /// </summary>
        protected virtual IEntityGridSettingsIdProvider CreateGridSettingsProvider() =>
            new LayerGridSettingsIdProvider(FullViewPath);

        /// <inheritdoc />
        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();

            // Every handler below checks DocumentId first, because the messenger is shared by all
            // open documents. Without that check, a change in one document would refresh views of
            // another.
            Messenger.Register<DocumentFeatureSetChangedMessage>(this, OnDocumentFeatureSetChangedMessage);
            Messenger.Register<DocumentValidationResultChangedMessage>(this, OnDocumentValidationResultChangedMessage);
            Messenger.Register<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
            Messenger.Register<SelectedSectionChangedMessage>(this, OnSelectedSectionChangedMessage);
            Messenger.Register<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
        }

        /// <inheritdoc />
        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();

            // The unregistrations mirror the registrations above. Any message added there must
            // also be removed here, or the messenger keeps delivering to a detached view model.
            Messenger.Unregister<DocumentFeatureSetChangedMessage>(this, OnDocumentFeatureSetChangedMessage);
            Messenger.Unregister<DocumentValidationResultChangedMessage>(this, OnDocumentValidationResultChangedMessage);
            Messenger.Unregister<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
            Messenger.Unregister<SelectedSectionChangedMessage>(this, OnSelectedSectionChangedMessage);
            Messenger.Unregister<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
        }

        /// <summary>
        ///     Notifies if document <see cref="FeatureDescriptor" /> changed.
        /// </summary>
        private void OnDocumentFeatureSetChangedMessage(DocumentFeatureSetChangedMessage message)
        {
            if (message.DocumentId == Document.DocumentId)
            {
                // All four feature flags are derived from the active feature set, so they are
                // refreshed together whenever that set changes. A new flag based on the feature
                // set must be added to this list, or its binding goes stale.
                NotifyPropertyChanged(() => IsPrintedType);
                NotifyPropertyChanged(() => IsRigidFlex);
                // IsRigidFlex2 is also read by GetIsViewVisible, yet IsViewVisible is only
                // refreshed on a part change. A feature change alone does not re-evaluate
                // visibility.
                NotifyPropertyChanged(() => IsRigidFlex2);
                NotifyPropertyChanged(() => IsSingleLayerMode);
            }
        }

        /// <summary>
        /// Notifies about selected part changed
        /// </summary>
        private void OnSelectedPartChangedMessage(SelectedDocumentPartChangedMessage message)
        {
            // Visibility depends on the selected part id, so it is recomputed here.
            if (message.DocumentId == Document.DocumentId)
                NotifyPropertyChanged(() => IsViewVisible);
        }

        /// <summary>
        /// Notifies about selected layer stack or blank section changed
        /// </summary>
        private void OnSelectedSectionChangedMessage(SelectedSectionChangedMessage message)
        {
            // IsLayerStackNotSelected combines the selected stack and the blank-section flag, so
            // both the section message and the stack message must raise it.
            if (message.DocumentId == Document.DocumentId)
                NotifyPropertyChanged(() => IsLayerStackNotSelected);
        }
        /// <summary>
        /// Notifies about selected layer stack or blank section changed
        /// </summary>
        private void OnSelectedStackChangedMessage(SelectedStackChangedMessage message)
        {
            if (message.DocumentId == Document.DocumentId)
                NotifyPropertyChanged(() => IsLayerStackNotSelected);
        }

        /// <summary>
        ///     Reacts on validation result of document changed.
        /// </summary>
        private void OnDocumentValidationResultChangedMessage(
            DocumentValidationResultChangedMessage message)
        {
            if (message.DocumentId == Document.DocumentId)
            {
                // The overall result of this view model is recalculated only after the document
                // reports a new validation result.
                ValidationManager.UpdateOverallValidationResult();
            }
        }

        
        /// <summary>
        ///     Gets if document is printed type
        /// </summary>
        public bool IsPrintedType =>
            Document?.FeatureSetManager?.ActiveFeatureSet != null &&
            Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(
                FeatureDescriptors.PrintedElectronicsStackupFeature.Id);

        /// <summary>
        ///     Gets if document is Rigid-Flex
        /// </summary>
        public bool IsRigidFlex =>
            Document?.FeatureSetManager?.ActiveFeatureSet != null &&
            (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(
                FeatureDescriptors.RigidFlexFeature.Id) ||
             Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(
                FeatureDescriptors.RigidFlexAdvancedFeature.Id)
                 );

        /// <summary>
        /// Gets if document is in Single Layer Mode.
        /// </summary>
        public bool IsSingleLayerMode =>
            Document?.FeatureSetManager?.ActiveFeatureSet != null &&
            Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(
                FeatureDescriptors.SingleLayerModeFeature.Id);

        /// <summary>
        ///     Wrapper around <see cref="DocumentViewModel"/>.<see cref="DocumentViewModel.NewUpdateFromSourceScope"/>
        /// </summary>
        protected override NestedScope NewUpdateFromSourceScope()
        {
            // Update-from-source scopes are taken from the document view model, so nested child
            // views share one scope with their document.
            return this.DocumentViewModel.NewUpdateFromSourceScope();
        }

        /// <summary>
        ///     Wrapper around <c>DocumentViewModel.UpdateSource</c>.
        /// </summary>
        protected override void UpdateSource(
            string actionName, Action updateAction, Action<Exception> onErrorAction = null,
            bool skipUndoRecord = false)
        {
            // Edits are forwarded to the document view model. They then form undo records, unless
            // skipUndoRecord is set, and error handling is shared at the document level rather
            // than kept per child view.
            this.DocumentViewModel.UpdateSource(actionName, updateAction, onErrorAction, skipUndoRecord);
        }
    }
}
