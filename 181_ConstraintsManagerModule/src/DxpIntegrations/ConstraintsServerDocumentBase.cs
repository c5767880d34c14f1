/*
 * Hosts the constraints editor as a COM-visible server document over either a PCB board or a
 * project, with subclasses supplying the project, data source, document model, view and read-only
 * check. InitContainer must run before Initialize, which resolves the repository and services from
 * the container, builds the constraint document and its editor view, subscribes to messenger
 * messages, broadcasts an opened notification and registers the editor's commands. Save,
 * undo/redo, cross-probing to a rule and fast cross-select are passed on to the resolved services
 * or sent as messenger messages. Dispose takes down the views, the constraint document and finally
 * the container.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Controls.Wpf;
using DXP;
using Autofac;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.Services;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;
using Rt_ConstraintsManager.Interfaces;
using RT_Workspace;
using RT_ClientServerInterface;
using ConstraintsManager.Module.IPPIntegrations.Messages;
using Melnotro.ConstraintsManager.Module.DxpIntegration;
using ConstraintsManager.Contracts.DataModels;
using RT_PCB;

namespace ConstraintsManager.Module.DxpIntegrations
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    internal abstract class ConstraintsServerDocumentBase
        : ServerDocument, IDisposable,
          IConstraintsManagerServerDocumentBaseHelper, IConstraintsManagerServerDocument, IUndoRedoSupport, IServerDocumentSaveStatusSupport, IConstraintSourceDocument
    {
        /// <summary>
        /// Both ids are only passed into DocumentNotification broadcasts: the first once Initialize
        /// has subscribed its handlers, the second from NotifyModifiedChange for a parent document.
        /// </summary>
        private const int DocumentOpenedNotificationId = 36;
        private const int DocumentChangedNotificationId = 11;

        #region Properties
        /// <summary>
        /// Read by InitializeRepository and Initialize to choose the data source and to derive the
        /// document's file name and display name, so it has to be set before Initialize runs.
        /// </summary>
        internal string SourceFileName { get; set; }
        string IConstraintSourceDocument.SourceFileName => SourceFileName;
        
        internal IContainer Container { get; private set; }

        internal IMessenger Messenger { get; private set; }

        /// <summary>
        /// Raised for the whole of DoFileSave and by a suspended SuspendModificationMessage,
        /// lowered when the save ends or by a resumed message; only balanced pairs bring it back to
        /// zero, and nothing here stops it from going below zero.
        /// </summary>
        protected int SuspendNotificationCounter { get; set; }


        internal IConstraintDocument ConstraintDocument { get; private set; }
        protected ConstraintsDocumentEditorViewBase DocumentEditorView { get; private set; }

        internal IRepository Repository { get; private set; }
        internal IVisualStateService VisualStateService { get; private set; }

        protected abstract IProject Project { get; }

        protected IIntegrationService IntegrationService { get; private set; }
        protected IAnalyticsService AnalyticsService { get; private set; }

        protected ICommandProxyManagerService CommandProxyManagerService { get; private set; }

        protected IUndoManager UndoManager { get; private set; }

        internal void SetHighlightRule(StringBuilder parameters)
        {
            // A null or empty builder gives an empty state, and the rule was already cleared
            // above, so the method leaves no rule to highlight.
            var state = parameters.ToString();

            ((ConstraintsDocument)ConstraintDocument).HighLightRule = null;
            
            if (string.IsNullOrEmpty(state))
            {
                return;
            }
            
            var parsedParameters = ParameterUtils.ParseParametersStateString(state);

            // TryGetValue leaves a missing key's variable null, so each absent key falls into the
            // IsNullOrEmpty checks below rather than throwing.
            parsedParameters.TryGetValue("UNIQUEID", out var uniqueId);
            parsedParameters.TryGetValue("ITEMTYPE1", out var itemType1);
            parsedParameters.TryGetValue("ITEMTYPE2", out var itemType2);
            parsedParameters.TryGetValue("ITEMNAME1", out var itemName1);
            parsedParameters.TryGetValue("ITEMNAME2", out var itemName2);
            parsedParameters.TryGetValue("ISSAMENET", out var sameNet);

            if (string.IsNullOrEmpty(uniqueId))
            {
                return;
            }

            // If UNIQUEID is present but any of the four item keys is missing, the rule keeps only
            // the id, with default item types and same-net false.
            if (string.IsNullOrEmpty(itemName1) || string.IsNullOrEmpty(itemName2) ||
                string.IsNullOrEmpty(itemType1) || string.IsNullOrEmpty(itemType2))
            {
                ((ConstraintsDocument)ConstraintDocument).HighLightRule = new HighLightRule(uniqueId, null, null, default(TMatrixItemType), default(TMatrixItemType), false);
            }
            else
            {
                // A type that does not parse leaves 0, so text such as "abc" becomes the default
                // TMatrixItemType; parsed values are narrowed through byte before the cast.
                int.TryParse(itemType1, out var itType1);
                int.TryParse(itemType2, out var itType2);
                var isSameNet = false;
                // Same-net stays false unless the text parses as a boolean, so "True" or "true"
                // set it and "yes" does not.
                if (!string.IsNullOrEmpty(sameNet))
                {
                    bool.TryParse(sameNet, out isSameNet);
                }

                ((ConstraintsDocument)ConstraintDocument).HighLightRule = new HighLightRule(uniqueId, itemName1, itemName2, (TMatrixItemType)(byte)itType1, (TMatrixItemType)(byte)itType2, isSameNet);
            }
        }



        internal IFeatureSupportInfoProvider FeatureSupportInfoProvider { get; private set; }

        /// <summary>
        /// Reads ConstraintDocument, which exists only after Initialize, so calling this earlier
        /// throws a NullReferenceException.
        /// </summary>
        public bool IsTemporary => ConstraintDocument.DocumentFileName.EndsWith(".$$$");
        public bool ActivatedAtLeastOnce { get; set; }

        /// <summary>
        /// True only while FastCrossSelect is sending its message, so handlers that run during that
        /// Send see it set.
        /// </summary>
        public bool IsProcessingFastCrossSelect { get; private set; }

        #endregion

        protected ConstraintsServerDocumentBase(IServerModule argServerModule, string argKind, string argFileName)
            : base(argServerModule, argKind, argFileName)
        {
        }

        #region Init

        public string GetOwnerProjectFullPath()
        {
            return Project.DM_ProjectFullPath();
        }

        /// <summary>
        /// Initialize throws if this was not called first, and the container is disposed by
        /// Dispose.
        /// </summary>
        public virtual void InitContainer(IContainer container)
        {
            Container = container;
        }

        public ConstraintsManager.Contracts.Integration.IPP.IConstraintsManagerEntity[] GetSelectedEntities()
        {
            // Gives an empty array both before the integration service is resolved and when the
            // service returns null.
            return IntegrationService?.GetSelectedEntities() ?? [];
        }

        public virtual void Initialize()
        {
            if (Container == null)
            {
                throw new Exception($"{nameof(Container)} is null");
            }

            // Runs first because the document's file name and display name below come from the
            // repository's data provider.
            InitializeRepository();

            ConstraintDocument = CreateConstraintDocument();
            ((ConstraintsDocument)ConstraintDocument).DocumentFileName = Repository?.DataProvider.GetDocumentFileName(SourceFileName);

            FeatureSupportInfoProvider = Container?.Resolve<IFeatureSupportInfoProvider>();

            var documentName = Repository?.DataProvider.GetDocumentName(SourceFileName);
            // In read-only mode the display name gets a suffix, so the tab title shows the mode.
            if (FeatureSupportInfoProvider?.IsReadOnlyMode() == true)
            {
                documentName += Resources.ViewModel_ReadOnlySuffix;
            }

            UndoManager = Container?.Resolve<IUndoManager>();

            ((ConstraintsDocument)ConstraintDocument).DocumentName = documentName;

            // The server document's file and display names are taken from the constraint document
            // after its names were set.
            SetFileName(ConstraintDocument.DocumentFileName);
            SetDisplayName(ConstraintDocument.DocumentName);

            // Initialize views (GUI)
            var form = new ConstraintsDocumentEditorForm();
            // The subclass wraps the new form in its own view type, which is kept for properties
            // display and disposal.
            DocumentEditorView = CreateView(form);

            AddView(DocumentEditorView);

            AnalyticsService = Container?.Resolve<IAnalyticsService>();
            VisualStateService = Container?.Resolve<IVisualStateService>();
            CommandProxyManagerService = Container?.Resolve<ICommandProxyManagerService>();
            IntegrationService = Container?.Resolve<IIntegrationService>();
            Messenger = Container?.Resolve<IMessenger>();

            // Visual state is loaded before the notifications are subscribed and the opened
            // notification is broadcast.
            VisualStateService?.LoadState();

            SubscribeNotifications();

            GlobalVars.Client.BroadcastNotification(new DocumentNotification(
                DocumentOpenedNotificationId, this, null));

            Repository?.DataProvider.UpdateDocumentStateId();
            RegisterCommands();

            // A source of type Sch counts as a new initialization for analytics; every other
            // source counts as an existing one.
            Container?.Resolve<IAnalyticsHelper>()?.OnInitialize(SourceType == SourceType.Sch
                ? InitializeType.New
                : InitializeType.Existing);
            // The generator receives GetDataSource as a callback, so it reads the subclass's data
            // source each time it asks instead of a value fixed here.
            Container?.Resolve<IConstraintObjectsGenerator>()
                .SetDataSourceProvider(GetDataSource);

            Container?.Resolve<IApplicationPreferences>().Reload();
        }

        private void SubscribeNotifications()
        {
            Messenger?.Register<ShowPropertiesMessage>(
                this, OnShowInteractiveProperties);
            // The extra true flag is passed only for NotificationMessageBase, whose messages are
            // all routed to NotifyViews.
            Messenger?.Register<NotificationMessageBase>(
                this, true, NotifyViews);
            Messenger?.Register<SuspendModificationMessage>(this, OnSuspendNotification);
        }

        #endregion

        protected void InitializeRepository()
        {
            Repository = Container?.Resolve<IRepository>();
            // The document registers itself with the data provider before the data source is set.
            Repository?.DataProvider.RegisterSourceDocument(this);
            
            // A PCB source looks up the board open at SourceFileName; any other source uses the
            // workspace project at that path.
            if (SourceType == SourceType.Pcb)
            {
                Repository?.DataProvider.SetDataSource(PCB.GlobalVars.PCBServer.GetPCBBoardByPath(SourceFileName));
            }
            else
            {
                Repository?.DataProvider.SetDataSource(DxpHelper.GetWorkspace().DM_GetProjectFromPath(SourceFileName));
            }
        }

        protected abstract object GetDataSource();
        
        protected abstract IConstraintDocument CreateConstraintDocument();
        protected abstract ConstraintsDocumentEditorViewBase CreateView(ConstraintsDocumentEditorForm form);

        protected abstract bool IsStorageFileReadOnly();

        protected virtual void RegisterCommands()
        {
            // Save passes an empty kind, and DoFileSave does not read it.
            CommandProxyManagerService?.RegisterCommand("Save",
                new SimpleCommand(() =>
                {
                    DoFileSave(string.Empty);
                }));

            // The state dictionary holds functions, so the Checked value is read from the
            // workspace preferences each time the command state is asked for.
            CommandProxyManagerService?.RegisterCommand("CrossProbeChoose",
                new SimpleCommand(ChangeCrossSelectMode),
                GetChangeCrossSelectModeCommandState());

            CommandProxyManagerService?.RegisterCommand("Undo",
                new SimpleCommand(Undo, CanExecuteUndo));
            CommandProxyManagerService?.RegisterCommand("Redo",
                new SimpleCommand(Redo, CanExecuteRedo));

            // A rule another editor names is kept as the rule to highlight, which the editor shows
            // as it does for a document opened on a rule.
            CommandProxyManagerService?.RegisterCommand("CrossProbeToRule",
                new RelayCommand<object>(parameters =>
                {
                    // A null parameter builds an empty StringBuilder, which clears the highlight
                    // rule, yet the HighlightRuleMessage is still sent so views can refresh.
                    SetHighlightRule(new StringBuilder(parameters?.ToString()));
                    Messenger?.Send(new HighlightRuleMessage(this));
                }, parameters => ParameterUtils.ParseParametersStateString(parameters?.ToString()).ContainsKey("UNIQUEID")));
        }

        private void OnShowInteractiveProperties(ShowPropertiesMessage message)
        {
            // The properties panel is shown only when the owning module is a
            // ConstraintsManagerDxpModule; otherwise the message is ignored.
            if (GetServerModule() is ConstraintsManagerDxpModule serverModule)
            {
                serverModule.DisplayPropertiesPanel(DocumentEditorView);
            }
        }

        public ConstraintsDocumentEditorViewBase GetEditorView()
        {
            return DocumentEditorView;
        }

        internal virtual ConstraintsManager.Contracts.Services.IContainerServiceProvider[] GetServices()
        {
            return new IContainerServiceProvider[]
            {
                new ContainerServiceProvider()
            };
        }

        public override string SetFileName(string fileName)
        {
            base.SetFileName(fileName);
            // Returns the name it was given, not a value read back from the base.
            return fileName;
        }


        public override bool DoFileSave(string kind)
        {
            // An unmodified document counts as saved and nothing is written.
            if (!GetModified())
            {
                return true;
            }

            // A read-only storage file shows a message with the display name and reports failure
            // without touching the data.
            if (IsStorageFileReadOnly())
            {
                Utils.ShowInfo(string.Format(Resources.StorageFileIsReadOnly, GetDisplayName()), "");
                return false;
            }

            // The counter stays raised for the whole save. The finally block lowers it and sends
            // DocumentDataChangedMessage with false even if a step throws; the exception still
            // propagates.
            SuspendNotificationCounter++;
            try
            {
                // Analytics are flushed and the visual state saved before synchronization, and
                // synchronization runs before the data is written.
                AnalyticsService?.Flush();
                SaveVisualState();
                Repository?.DataProvider.RunSynchronizationBeforeSave(ConstraintDocument);
                Repository?.DataProvider.SaveData(ConstraintDocument);
            }
            finally
            {
                SuspendNotificationCounter--;
                Messenger?.Send(new DocumentDataChangedMessage(this, false));
            }

            return true;
        }

        protected virtual void DoFileSaved()
        {

        }

        public string GetCommandName_Undo()
        {
            return "ConstraintsManager2:Undo";
        }

        public string GetCommandName_Redo()
        {
            return "ConstraintsManager2:Redo";
        }

        public virtual void Dispose()
        {
            Messenger?.Unregister<ShowPropertiesMessage>(
                this, OnShowInteractiveProperties);

            // Views are always taken from index 0 until the count reaches zero, since each removal
            // shifts the remaining views down.
            while (GetCount() > 0)
            {
                var view = GetView(0);
                RemoveView(view);

                (view as IDisposable)?.Dispose();
            }

            if (DocumentEditorView != null)
            {
                DocumentEditorView.Dispose();
                DocumentEditorView = null;
            }

            if (ConstraintDocument != null)
            {
                (ConstraintDocument as IDisposable)?.Dispose();
                ConstraintDocument = null;
            }

            (Container as IDisposable)?.Dispose();
        }

        #region IConstraintsManagerServerDocument Implementation

        public bool CanSaveDocument()
        {
            // Saving is allowed when no provider was resolved or when the provider is not in
            // read-only mode.
            return FeatureSupportInfoProvider == null || !FeatureSupportInfoProvider.IsReadOnlyMode();
        }

        public bool CanSaveDocumentCopy() => false;

        public void NotifyOutdated()
        {
            Messenger?.Send(new SourceDocumentOutdated(this));
        }

        protected void NotifyModifiedChange(IServerDocument parentDocument)
        {
            // A null parent document broadcasts nothing.
            if (parentDocument != null)
            {
                GlobalVars.Client.BroadcastNotification(
                    new DocumentNotification(DocumentChangedNotificationId, parentDocument, null));
            }
        }

        public abstract SourceType SourceType { get; }

        public abstract string ServerDocumentFileName { get; }

        private void OnSuspendNotification(SuspendModificationMessage message)
        {
            // Each suspended message must be matched by a resumed one for the counter to return to
            // its earlier value.
            if (message.IsSuspended)
            {
                SuspendNotificationCounter++;
            }
            else
            {
                SuspendNotificationCounter--;
            }
        }

        public void AddToDxpWorkspace()
        {
            // The virtual document is added and removed under the current file name, so that name
            // has to stay the same between the two calls.
            Project?.DM_AddVirtualDocument(GetFileName());
        }

        public void RemoveDocumentFromWorkspace()
        {
            Project?.DM_RemoveVirtualDocument(GetFileName());
            // Removal from the workspace also stops the analytics service.
            AnalyticsService?.Stop();
        }

        public void SaveVisualState()
        {
            // Unlike other service calls this one has no null check, so it needs the visual state
            // service resolved by Initialize.
            VisualStateService.SaveState();
        }

        private void ChangeCrossSelectMode()
        {
            // If the workspace preferences do not implement IWorkspacePreferences, the toggle does
            // nothing.
            if (GlobalVars.DXPWorkspacePreferences is not IWorkspacePreferences preferences)
            {
                return;
            }

            preferences.SetCrossSelectMode(!preferences.GetCrossSelectMode());
        }


        private Dictionary<string, object> GetChangeCrossSelectModeCommandState()
        {
            return new Dictionary<string, object>
            {
                { "Visible", new Func<bool>(() => true) },
                { "Checked", new Func<bool>(() => (GlobalVars.DXPWorkspacePreferences as IWorkspacePreferences)?.GetCrossSelectMode() ?? false) }
            };
        }

        private void Undo()
        {
            // Undo, redo, their can-execute checks and the captions all use the UndoManager
            // resolved in Initialize, so they need Initialize to have run.
            UndoManager.DoUndo();
        }

        private bool CanExecuteUndo()
        {
            return UndoManager.IsUndoEnabled();
        }

        public string UndoCommandCaption => UndoManager.UndoCommandCaption;

        private void Redo()
        {
            UndoManager.DoRedo();
        }

        private bool CanExecuteRedo()
        {
            return UndoManager.IsRedoEnabled();
        }

        public string RedoCommandCaption => UndoManager.RedoCommandCaption;

        public void FastCrossSelect(Dictionary<string, bool> crossSelectList, bool clearSelected)
        {
            // The flag is reset in finally, so it does not stay set if Send throws.
            IsProcessingFastCrossSelect = true;
            try
            {
                Messenger.Send(new FastCrossSelectMessage(this, crossSelectList, clearSelected));
            }
            finally
            {
                IsProcessingFastCrossSelect = false;
            }
        }
        #endregion
    }
}
