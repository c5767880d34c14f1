/*
 * Hosts the constraints manager as a server module. It creates PCB-backed and schematic-backed
 * constraint documents, each with its own Autofac container, and passes host notifications on to
 * them. It also forwards menu commands to each document's command proxy service. Document
 * notifications are matched to the "child" constraint document of a board or project, and a
 * pre-save/post-save set keeps saving from marking documents outdated. Fast cross-select
 * notifications collect net states in one shared dictionary, which is flushed to every open
 * constraint document once the outermost batch ends. Project migration chains the schematic
 * import, the PCB import and opening the manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.Classes;
using Autofac;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Models;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.ViewModels;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.Module.DataModels.Rules.Mask;
using ConstraintsManager.Module.DxpIntegrations;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.Module.SchIntegrations;
using ConstraintsManager.Module.Services;
using ConstraintsManager.UI.ProjectMigration;
using DXP;
using PCBInterfaces;
using Rt_ConstraintsManager.Interfaces;
using RT_ClientServerInterface;
using RT_PCB;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using EDP.Common.Notifications;
using ConstraintsManager.Module.Properties;

namespace ConstraintsManager.Module
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    internal class ConstraintsManagerDxpModule : ServerModule
    {
        /// <summary>
        /// Document notification codes, matched against IDocumentNotification.GetCode() in the
        /// switch in ReceiveNotification.
        /// </summary>
        private const int DocumentActivatingCode = 3;
        private const int DocumentFileNameChangedCode = 4;
        private const int DocumentQueryCloseCode = 8;
        private const int DocumentPostSavingCode = 10;
        private const int DocumentPreSavingCode = 29;
        private const int DocumentShowCode = 40;
        private const int DocumentPostQueryCloseCode = 42;
        private const int ProjectCompiledCode = 51;
        private const int DocumentChangedCode = 56;
        private const int ConstraintAdapterDataChangedCode = 58;

        /// <summary>
        /// Has the same value as DocumentFileNameChangedCode, but it is only compared with system
        /// notification codes in OnSystemNotification, so the two never clash.
        /// </summary>
        private const int SettingChangedCode = 4;

        /// <summary>
        /// Cross-select codes: the begin and end batch codes bracket a run of single-net
        /// selections, which are then applied together.
        /// </summary>
        private const int FastCrossSelectCode = 300;
        private const int FastCrossSelectBeginBatchCode = 310;
        private const int FastCrossSelectEndBatchCode = 320;

        /// <summary>
        /// Host document kinds from which the manager can be opened or migrated, compared
        /// case-insensitively.
        /// </summary>
        private static HashSet<string> supportedDocuments = new(StringComparer.OrdinalIgnoreCase) { "PCB", "PCBLIB", "SCH" };

        /// <summary>
        /// Kinds whose constraint document is a project-level CstrSCH keyed by project path instead
        /// of a per-file CstrPCB.
        /// </summary>
        private static HashSet<string> schDocuments = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "SCH" };

        /// <summary>
        /// Host documents between their pre-saving and post-saving notifications. DocumentChanged
        /// for these is ignored, so the writes made by a save do not flag constraint documents as
        /// outdated.
        /// </summary>
        private HashSet<IServerDocument> documentsDuringSave = [];

        /// <summary>
        /// Net name mapped to selection state, collected from cross-select notifications. It uses
        /// the default case-sensitive comparer, and a repeated net overwrites its earlier entry, so
        /// the last state wins.
        /// </summary>
        private readonly Dictionary<string, bool> batchCrossSelectNets = [];

        /// <summary>
        /// Nesting count of begin/end batch notifications. Only the end that brings it back to zero
        /// flushes the collected nets.
        /// </summary>
        private int currentBatchDepth;

        /// <summary>
        /// Client is set before OptionsManager because the options come from it, and Workspace is
        /// fetched before RegisterDocumentAsDependent, which needs it. A null client leaves
        /// OptionsManager null.
        /// </summary>
        public ConstraintsManagerDxpModule(IClient client)
            : base("ConstraintsManager2")
        {
            Client = client;
            OptionsManager = Client?.GetInternalOptions();
            Workspace = DxpHelper.GetWorkspace();
            Logger.Initialize();
            RegisterDocumentAsDependent();

            // Static defaults are refreshed on every module construction, before any document is
            // created.
            InitializeDefaultValues();
        }

        public IClient Client { get; }

        public IInternalOptions OptionsManager { get; }

        public IWorkspace Workspace { get; }

        /// <summary>
        /// Each command id gets an execute handler and a state handler. The host calls the state
        /// handler to fill enabled, checked, visible and caption. Both Open*ConstraintsManager ids
        /// share one pair, which picks the document kind from the active view.
        /// </summary>
        protected override void InitializeCommands()
        {
            // The base CommandLauncher must be the concrete CommandLauncher type; otherwise this
            // cast throws InvalidCastException.
            CommandLauncher registrator = (CommandLauncher)CommandLauncher;

            registrator.RegisterCommand(CommandIds.CreateNewDocument, CreateNewDocumentCommand, CreateNewDocumentCommandState);
            registrator.RegisterCommand(CommandIds.OpenPcbConstraintsManager, OpenManagerCommand, OpenManagerCommandState);
            registrator.RegisterCommand(CommandIds.OpenSchConstraintsManager, OpenManagerCommand, OpenManagerCommandState);
            registrator.RegisterCommand(CommandIds.Save, SaveCommand, SaveCommandState);
            registrator.RegisterCommand(CommandIds.SaveTemplateToFile, SaveTemplateToFileCommand, SaveTemplateToFileCommandState);
            registrator.RegisterCommand(CommandIds.SaveCopyToVault, SaveCopyToVaultCommand, SaveCopyToVaultCommandState);
            registrator.RegisterCommand(CommandIds.LoadTemplateFromFile, LoadTemplateFromFileCommand, LoadTemplateFromFileCommandState);
            registrator.RegisterCommand(CommandIds.LoadTemplateFromVault, LoadTemplateFromVaultCommand, LoadTemplateFromVaultCommandState);
            registrator.RegisterCommand(CommandIds.SwitchMeasurement, SwitchMeasurementCommand, SwitchMeasurementCommandState);
            registrator.RegisterCommand(CommandIds.ToggleMeasurement, ToggleMeasurementCommand, ToggleMeasurementCommandState);
            registrator.RegisterCommand(CommandIds.AddConstraint, AddConstraintCommand, AddConstraintCommandState);
            registrator.RegisterCommand(CommandIds.EditConstraint, EditConstraintCommand, EditConstraintCommandState);
            registrator.RegisterCommand(CommandIds.RemoveConstraint, RemoveConstraintCommand, RemoveConstraintCommandState);
            registrator.RegisterCommand(CommandIds.Undo, UndoCommand, UndoCommandState);
            registrator.RegisterCommand(CommandIds.Redo, RedoCommand, RedoCommandState);
            registrator.RegisterCommand(CommandIds.CrossProbe, CrossProbeCommand, CrossProbeCommandState);
            registrator.RegisterCommand(CommandIds.ShowCustomScopes, ShowCustomScopesCommand, ShowCustomScopesCommandState);
            registrator.RegisterCommand(CommandIds.CrossProbeToConstraint, CrossProbeToConstraintCommand, CrossProbeToConstraintCommandState);
            registrator.RegisterCommand(CommandIds.CrossProbeToRule, CrossProbeToRuleCommand, CrossProbeToRuleCommandState);
            registrator.RegisterCommand(CommandIds.Validate, ValidateDocumentCommand, ValidateDocumentCommandState);
            registrator.RegisterCommand(CommandIds.Synchronize, SynchronizeDocumentCommand, SynchronizeDocumentCommandState);
            registrator.RegisterCommand(CommandIds.RunDrcRulesCheck, RunDrcRulesCheckCommand, RunDrcRulesCheckCommandState);
            registrator.RegisterCommand(CommandIds.ShowDefaultValues, ShowDefaultValuesCommand, ShowDefaultValuesState);
            registrator.RegisterCommand(CommandIds.ShowOnlyObjectsCustomValues, ShowOnlyObjectsCustomValuesCommand, ShowOnlyObjectsCustomValuesState);
            registrator.RegisterCommand(CommandIds.CrossProbeChoose, CrossProbeChooseCommand, CrossProbeChooseCommandState);
            registrator.RegisterCommand(CommandIds.MigrateProjectToConstraintManagerFlow, MigrateProjectToConstraintManagerFlowCommand, MigrateProjectToConstraintManagerFlowCommandState);
            registrator.RegisterCommand(CommandIds.ImportFromSchematicDirectives, ImportFromSchematicDirectivesCommand, ImportFromSchematicDirectivesCommandState);
        }

        /// <summary>
        /// Kind is matched case-insensitively: CstrPCB and CstrSCH build their document types, and
        /// any other kind throws. The document is then wired up in a fixed order: container first,
        /// then Initialize, then workspace registration.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            ConstraintsServerDocumentBase result;

            if (string.Equals(kind, "CstrPCB", StringComparison.OrdinalIgnoreCase))
            {
                result = new ConstraintsServerPcbDocument(this, kind, fileName);
            }
            else if (string.Equals(kind, "CstrSCH", StringComparison.OrdinalIgnoreCase))
            {
                result = new ConstraintsServerSchDocument(this, kind, fileName);
            }
            else
            {
                throw new InvalidOperationException("Unknown document kind: " + kind);
            }

            // The container is built from the services the new document declares, so every
            // document gets its own container and resolved services.
            var container = BuildAndInitializeContainer(result.GetServices());
            // InitContainer must run before Initialize, which may resolve services from the
            // container.
            result.InitContainer(container);
            result.Initialize();

            result.AddToDxpWorkspace();

            return result;
        }

        /// <summary>
        /// Builds the container and records in its feature provider whether the constraint manager
        /// technology set is supported. The flag is read only at document creation, so existing
        /// containers keep the value they got.
        /// </summary>
        private Autofac.IContainer BuildAndInitializeContainer(IContainerServiceProvider[] services)
        {
            var container = ContainerBuilderService.Build(services);
            container.Resolve<IFeatureSupportInfoProvider>().SetIsCMTechnologySetSupported(IsConstraintManagerTechnologySetSupported());

            return container;
        }

        /// <summary>
        /// Checks the notification in a fixed order: fast cross-select, then system, then document.
        /// A notification matching more than one interface is handled only by the first. Any other
        /// notification is ignored.
        /// </summary>
        public override void ReceiveNotification(INotification notification)
        {
            if (notification is IFastCrossSelectNotification fastCrossSelectNotification)
            {
                OnCrossSelectNotification(fastCrossSelectNotification);
                return;
            }
            if (notification is ISystemNotification systemNotification)
            {
                OnSystemNotification(systemNotification);
                return;
            }

            if (!(notification is IDocumentNotification documentNotification))
            {
                return;
            }

            // Some cases use the server document and others the file name, so all three values are
            // read up front.
            var code = documentNotification.GetCode();
            var serverDocument = documentNotification.GetServerDocument();
            var fileName = documentNotification.GetFileName();
            ConstraintsServerDocumentBase childCmDocument;

            switch (code)
            {
                case DocumentActivatingCode:
                    OnDocumentActivating(serverDocument);
                    break;
                // After a host rename, the child's file name and display name are recomputed by
                // its data provider from the child's ServerDocumentFileName. Nothing happens when
                // the renamed document has no child.
                case DocumentFileNameChangedCode:
                    childCmDocument = GetChildCmDocument(serverDocument);

                    if (childCmDocument != null)
                    {
                        childCmDocument.SetFileName(childCmDocument.Repository.DataProvider.GetDocumentFileName(childCmDocument.ServerDocumentFileName));
                    }
                    if (childCmDocument != null)
                    {
                        childCmDocument.SetDisplayName(childCmDocument.Repository.DataProvider.GetDocumentName(childCmDocument.ServerDocumentFileName));
                    }

                    break;
                // The constraint document itself is about to close, so its visual state is stored
                // first.
                case DocumentQueryCloseCode:
                    {
                        var document = serverDocument as ConstraintsServerDocumentBase;

                        if (document != null)
                        {
                            document.SaveVisualState();
                        }

                        break;
                    }
                // Lookup is by file name, and GetChildCmDocument(string) only scans schematic
                // constraint documents. The visual state is saved before the child leaves the
                // workspace.
                case DocumentPostQueryCloseCode:
                    childCmDocument = GetChildCmDocument(fileName);
                    childCmDocument?.SaveVisualState();

                    if (childCmDocument != null)
                    {
                        childCmDocument.RemoveDocumentFromWorkspace();
                    }
                    break;
                // A shown host document puts its child constraint document back into the
                // workspace.
                case DocumentShowCode:
                    childCmDocument = GetChildCmDocument(serverDocument);

                    if (childCmDocument != null)
                    {
                        childCmDocument.AddToDxpWorkspace();
                    }

                    break;
                // For a compiled project the file name is the project path, which is the key of
                // schematic constraint documents.
                case ProjectCompiledCode:
                    OnProjectDDMCompiled(fileName);
                    break;
                // The set ignores duplicates, so repeated pre-saves of one document need only one
                // post-save to clear it.
                case DocumentPreSavingCode:
                    documentsDuringSave.Add(serverDocument);
                    break;
                case DocumentPostSavingCode:
                    documentsDuringSave.Remove(serverDocument);
                    break;
                // Example: saving a PCB raises pre-saving (PCB added), then any DocumentChanged
                // for it is skipped here, then post-saving removes it. Later edits do reach its
                // child again.
                case DocumentChangedCode:
                    if (documentsDuringSave.Contains(serverDocument))
                    {
                        break;
                    }

                    // A changed constraint document is flagged itself. A changed host document
                    // flags its child instead, unless that child is also mid-save or none exists.
                    var outdatedCmDocument = serverDocument as ConstraintsServerDocumentBase;

                    if (outdatedCmDocument != null)
                    {
                        outdatedCmDocument?.NotifyOutdated();
                    }
                    else
                    {
                        outdatedCmDocument = GetChildCmDocument(serverDocument);
                        if (documentsDuringSave.Contains(outdatedCmDocument) || outdatedCmDocument == null)
                        {
                            break;
                        }

                        outdatedCmDocument.NotifyOutdated();
                    }

                    break;
                // The file name identifies the project whose schematic constraint document may
                // need refreshing.
                case ConstraintAdapterDataChangedCode:
                    OnConstraintAdapterDataChanged(fileName, serverDocument);
                    break;
            }
        }

        /// <summary>
        /// Only SettingChangedCode is handled. Each open constraint document reloads its
        /// preferences and is told that AllowDeviceSheetEditing may have changed. Other host
        /// documents are skipped.
        /// </summary>
        private void OnSystemNotification(ISystemNotification systemNotification)
        {
            switch (systemNotification.GetCode())
            {
                case SettingChangedCode:
                    {
                        var openDocsCount = base.GetDocumentCount();

                        for (var i = 0; i < openDocsCount; i++)
                        {
                            if (base.GetDocuments(i) is not ConstraintsServerDocumentBase document)
                            {
                                continue;
                            }

                            // A document without a container skips the reload but still receives
                            // the message.
                            document.Container?.Resolve<IApplicationPreferences>().Reload();
                            document.Messenger.Send(new ApplicationPreferencesChangedMessage(this, ApplicationPreferencesNames.AllowDeviceSheetEditing));
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Registers the constraint file extensions, lowercased, as dependents of host kinds: the
        /// PCB extension under the PCB, 3D and library kinds, and the schematic extension under PCB
        /// projects. With no workspace nothing is registered.
        /// </summary>
        private void RegisterDocumentAsDependent()
        {
            var pcbManagerDocKind = ".CstrPcbDoc".ToLower();

            Workspace?.DM_RegisterDependentDocuments("PCB", pcbManagerDocKind);
            Workspace?.DM_RegisterDependentDocuments("Pcb3DR", pcbManagerDocKind);
            Workspace?.DM_RegisterDependentDocuments("PCBLIB", pcbManagerDocKind);
            Workspace?.DM_RegisterDependentDocuments("PCB3DLIB", pcbManagerDocKind);

            var schManagerDocKind = ".CstrSchDoc".ToLower();

            Workspace?.DM_RegisterDependentDocuments("PCBPROJECT", schManagerDocKind);
        }

        /// <summary>
        /// On the first activation of a constraint document the properties panel is shown. Later
        /// activations resync it: PCB documents pull from the board when needed, and schematic
        /// documents refresh directive state. Activating any other document makes every open
        /// constraint document receive ActiveDocumentChangedMessage.
        /// </summary>
        private void OnDocumentActivating(IServerDocument document)
        {
            if (document is ConstraintsServerDocumentBase constraintsDocument)
            {
                if (!constraintsDocument.ActivatedAtLeastOnce)
                {
                    DisplayPropertiesPanel(constraintsDocument.GetEditorView());
                    constraintsDocument.ActivatedAtLeastOnce = true;
                }
                else
                {
                    if (constraintsDocument is ConstraintsServerPcbDocument pcbDocument)
                    {
                        if (pcbDocument.IsSynchronizationWithPcbNeeded())
                        {
                            pcbDocument.SynchronizeDataFromPcb();
                        }
                    }
                    else if (constraintsDocument is ConstraintsServerSchDocument schDocument)
                    {
                        schDocument.UpdateDirectivesState();
                    }
                }

                var messenger = constraintsDocument.Container.Resolve<Infrastructure.Messaging.Interfaces.IMessenger>();

                // Only documents with a loaded constraint document id get the active-document and
                // highlight messages.
                if (constraintsDocument.ConstraintDocument?.DocumentId != null)
                {
                    messenger?.Send(new ActiveDocumentChangedMessage(this));
                    messenger?.Send(new HighlightRuleMessage(this));
                }

                return;
            }

            // A host document became active, so every constraint document is told the active
            // document changed.
            var count = base.GetDocumentCount();

            for (var i = 0; i < count; i++)
            {
                if (base.GetDocuments(i) is not ConstraintsServerDocumentBase cmDocument)
                {
                    continue;
                }
                cmDocument?.Messenger?.Send(new ActiveDocumentChangedMessage(this));
            }
        }

        /// <summary>
        /// documentName is compared case-insensitively with each schematic constraint document's
        /// ServerDocumentFileName. PCB constraint documents are never found here.
        /// </summary>
        private void OnProjectDDMCompiled(string documentName)
        {
            if (GetChildCmDocument(documentName) is ConstraintsServerSchDocument document)
            {
                document.UpdateDocumentIfRequired();
            }
        }

        /// <summary>
        /// Marks the schematic child outdated unless the triggering document is mid-save. A null
        /// document counts as not saving, so the child is still marked.
        /// </summary>
        private void OnConstraintAdapterDataChanged(string documentName, IServerDocument document)
        {
            if (GetChildCmDocument(documentName) is ConstraintsServerSchDocument childCmDocument)
            {
                if (document == null || !documentsDuringSave.Contains(document))
                {
                    childCmDocument.NotifyOutdated();
                }
            }
        }

        /// <summary>
        /// A document with a board is matched by board identity to a PCB constraint document.
        /// Anything without a board, including non-PCB documents, falls back to the schematic
        /// lookup by file name.
        /// </summary>
        public ConstraintsServerDocumentBase GetChildCmDocument(IServerDocument serverDocument)
        {
            var board = (serverDocument as IPCBDocumentInterface)?.GetIBoard();

            if (board == null)
            {
                return GetSchChildCmDocument(serverDocument);
            }

            return GetPcbChildCmDocument(board);
        }

        /// <summary>
        /// Only schematic constraint documents are scanned, so a PCB file name always returns null.
        /// </summary>
        public ConstraintsServerDocumentBase GetChildCmDocument(string fileName)
        {
            var count = base.DocumentCount;

            for (var i = 0; i < count; i++)
            {
                if (base.GetDocuments(i) is not ConstraintsServerSchDocument childCmDocument)
                {
                    continue;
                }

                if (string.Equals(childCmDocument.ServerDocumentFileName, fileName, StringComparison.OrdinalIgnoreCase))
                {
                    return childCmDocument;
                }
            }

            return null;
        }

        /// <summary>
        /// Boards are compared by I_ObjectAddress, so two wrappers of the same board object match.
        /// A document whose GetBoard returns null never matches.
        /// </summary>
        private ConstraintsServerDocumentBase GetPcbChildCmDocument(IPCB_Board2 board)
        {
            var count = base.DocumentCount;

            for (var i = 0; i < count; i++)
            {
                if (base.GetDocuments(i) is not ConstraintsServerPcbDocument childCmDocument)
                {
                    continue;
                }

                // PCB documents that do not expose the helper interface cannot report a board and
                // are skipped.
                if (!(childCmDocument is IConstraintsManagerServerDocumentHelper cmDocument))
                {
                    continue;
                }

                var documentBoard = cmDocument.GetBoard();

                if (documentBoard?.I_ObjectAddress() == board.I_ObjectAddress())
                {
                    return childCmDocument;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the host document's own file name, case-insensitively, against schematic
        /// constraint documents' ServerDocumentFileName. The first match wins.
        /// </summary>
        private ConstraintsServerDocumentBase GetSchChildCmDocument(IServerDocument serverDocument)
        {
            var schFileName = serverDocument.GetFileName();
            var count = base.DocumentCount;

            for (var i = 0; i < count; i++)
            {
                if (base.GetDocuments(i) is not ConstraintsServerSchDocument schChildCmDocument)
                {
                    continue;
                }

                if (string.Equals(schChildCmDocument.ServerDocumentFileName, schFileName, StringComparison.OrdinalIgnoreCase))
                {
                    return schChildCmDocument;
                }
            }

            return null;
        }

        /// <summary>
        /// Asks the host to show the interactive properties panel for the view without taking
        /// focus. When the client is not an IProcessLauncher, nothing happens.
        /// </summary>
        internal void DisplayPropertiesPanel(IServerDocumentView view)
        {
            var processControlInputStr = new StringBuilder("InteractiveProperties:DisplayInteractivePropertiesPanel");
            var processControlParamsStr = new StringBuilder("Action=Show|SetFocus=False");
            (Client as IProcessLauncher)?.SendMessage(processControlInputStr, processControlParamsStr, 10000, view);
        }

        /// <summary>
        /// The workspace entry is removed before disposal, and base.DestroyDocumentImpl runs last.
        /// This way the document is out of the workspace before its resources go.
        /// </summary>
        public override void DestroyDocumentImpl(IServerDocument argDocument)
        {
            if (argDocument is ConstraintsServerPcbDocument pcbWorkspaceDocument)
            {
                pcbWorkspaceDocument.RemoveDocumentFromWorkspace();
            }
            else if (argDocument is ConstraintsServerSchDocument schWorkspaceDocument)
            {
                schWorkspaceDocument.RemoveDocumentFromWorkspace();
            }

            (argDocument as IDisposable)?.Dispose();

            base.DestroyDocumentImpl(argDocument);
        }

        private bool IsConstraintManagerTechnologySetSupported()
        {
            return IsTechnologySetSupported("Melnotro_Designer_Constraint_Manager");
        }

        /// <summary>
        /// Called from the constructor, so the solder mask default is recomputed each time the
        /// module is created.
        /// </summary>
        private static void InitializeDefaultValues()
        {
            SolderMaskExpansionData.UpdateDefaultValue();
        }

        /// <summary>
        /// Example: begin, begin, net A, net B, end (depth 1, nothing applied), end (depth 0, A and
        /// B applied together). Only the outermost begin clears the list. An end with depth already
        /// zero is ignored, so an unmatched end cannot drive the depth negative.
        /// </summary>
        public void OnCrossSelectNotification(IFastCrossSelectNotification notification)
        {
            switch (notification.GetCode())
            {
                case FastCrossSelectBeginBatchCode:
                    if (currentBatchDepth++ == 0)
                    {
                        batchCrossSelectNets.Clear();
                    }
                    break;
                case FastCrossSelectEndBatchCode:
                    if (currentBatchDepth == 0)
                    {
                        break;
                    }

                    --currentBatchDepth;

                    if (currentBatchDepth == 0 && batchCrossSelectNets.Count > 0)
                    {
                        // The clear-existing flag comes from the end-batch notification, not from
                        // the single selections inside the batch.
                        ProcessFastCrossSelect(notification.GetState_ClearExisting());
                        batchCrossSelectNets.Clear();
                    }
                    break;
                case FastCrossSelectCode:
                    AddObjectToFastCrossSelectList(notification);

                    // Outside a batch each net is applied as soon as it arrives. The list is then
                    // cleared, so later single selections carry only their own net.
                    if (currentBatchDepth == 0)
                    {
                        ProcessFastCrossSelect(notification.GetState_ClearExisting());
                        batchCrossSelectNets.Clear();
                    }
                    break;
            }
        }

        /// <summary>
        /// Only objects of type Net are collected, compared case-insensitively; anything else is
        /// dropped. The designator is used as the net name key.
        /// </summary>
        private void AddObjectToFastCrossSelectList(IFastCrossSelectNotification fastCrossSelectNotification)
        {
            if (!string.Equals("Net", fastCrossSelectNotification.GetState_ObjectType(), StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var netName = fastCrossSelectNotification.GetState_ObjectDesignator();

            batchCrossSelectNets[netName] = fastCrossSelectNotification.GetState_SelectionState();
        }

        /// <summary>
        /// Each open constraint document receives the same dictionary instance. Callers clear it
        /// right after this returns, so a document that needs the nets later must copy them.
        /// </summary>
        private void ProcessFastCrossSelect(bool clearExisting)
        {
            var openDocsCount = base.GetDocumentCount();

            for (var i = 0; i < openDocsCount; i++)
            {
                if (!(base.GetDocuments(i) is ConstraintsServerDocumentBase document))
                {
                    continue;
                }

                document.FastCrossSelect(batchCrossSelectNets, clearExisting);
            }
        }

        /// <summary>
        /// Acts only for Action=ToggleFastCrossSelect; any other action or a missing action does
        /// nothing.
        /// </summary>
        private void CrossProbeChooseCommand(IServerDocumentView context, StringBuilder parameters)
        {
            if (DxpHelper.GetParameterValue(parameters.ToString(), "Action", out var action) &&
                action.Equals("ToggleFastCrossSelect", StringComparison.OrdinalIgnoreCase))
            {
                GetCommandProxy(context)
                    ?.ExecuteCommand(CommandIds.CrossProbeChoose);
            }
        }

        /// <summary>
        /// Hidden by default. For the toggle action, visible and checked come from the command
        /// proxy's state.
        /// </summary>
        private void CrossProbeChooseCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            visible = false;

            if (DxpHelper.GetParameterValue(parameters.ToString(), "Action", out var action) &&
                action.Equals("ToggleFastCrossSelect", StringComparison.OrdinalIgnoreCase))
            {
                GetCheckedState(context, CommandIds.CrossProbeChoose, out @checked, out visible);
            }
        }

        private void ShowOnlyObjectsCustomValuesState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            GetCheckedState(context, CommandIds.ShowOnlyObjectsCustomValues, out @checked, out visible);
        }

        private void ShowOnlyObjectsCustomValuesCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.ShowOnlyObjectsCustomValues);
        }

        private void ShowDefaultValuesState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            GetCheckedState(context, CommandIds.ShowDefaultValues, out @checked, out visible);
        }

        private void ShowDefaultValuesCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.ShowDefaultValues);
        }

        /// <summary>
        /// Both outputs start false. A state entry is used only when it is a Func&lt;bool&gt;;
        /// missing or differently typed entries leave false. A view with no proxy yields false for
        /// both.
        /// </summary>
        private void GetCheckedState(IServerDocumentView context, string command, out bool @checked, out bool visible)
        {
            @checked = false;
            visible = false;

            var state = GetCommandProxy(context)
                ?.GetCommandState(command);

            if (state != null)
            {
                if (state.TryGetValue(CommandStateKeys.Visible, out var visibleValue) && visibleValue is Func<bool> visibilityHandler)
                {
                    visible = visibilityHandler();
                }

                if (state.TryGetValue(CommandStateKeys.Checked, out var checkedValue) && checkedValue is Func<bool> checkedHandler)
                {
                    @checked = checkedHandler();
                }
            }
        }

        /// <summary>
        /// Disabled whenever GetCommandProxy returns null, that is, for views that are not
        /// constraint editor views or whose document has no container.
        /// </summary>
        private void RunDrcRulesCheckCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.RunDrcRulesCheck) ?? false;
        }

        private void RunDrcRulesCheckCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.RunDrcRulesCheck);
        }

        private void SynchronizeDocumentCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.Synchronize);
        }

        /// <summary>
        /// Always enabled. Running it outside a constraint editor view does nothing, because the
        /// proxy lookup returns null.
        /// </summary>
        private void SynchronizeDocumentCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        private void ValidateDocumentCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.Validate);
        }

        private void ValidateDocumentCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        /// <summary>
        /// Cycles to the next unit. The state must hold "names" and an "activated" list at least as
        /// long. Example: three units with index 1 active gives 2, and index 2 active gives 3,
        /// which wraps to 0. With none active, current stays 0, so unit 1 is chosen.
        /// </summary>
        private void ToggleMeasurementCommand(IServerDocumentView context, StringBuilder parameters)
        {
            var commandProxy = GetCommandProxy(context);
            var stateDictonary = commandProxy?.GetCommandState(CommandIds.ChangeMeasurementUnits);

            if (stateDictonary != null)
            {
                var unitsCount = ((List<string>)stateDictonary["names"]).Count;
                var activatedList = ((List<Func<bool>>)stateDictonary["activated"]);
                var current = 0;

                for (var i = 0; i < unitsCount; i++)
                {
                    if (activatedList[i]())
                    {
                        current = i;
                        break;
                    }
                }

                var toShow = current + 1;

                // Wraps past the last index. With a single unit, toShow becomes 1, which wraps
                // back to 0.
                if (toShow > unitsCount - 1)
                {
                    toShow = 0;
                }

                commandProxy.ExecuteCommand(CommandIds.ChangeMeasurementUnits, toShow);
            }
        }

        private void ToggleMeasurementCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        /// <summary>
        /// The add, edit and remove handlers forward to the proxy, and their enabled state comes
        /// from the proxy's CanExecuteCommand.
        /// </summary>
        private void AddConstraintCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.AddConstraint);
        }

        private void AddConstraintCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.AddConstraint) ?? false;
        }

        private void EditConstraintCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.EditConstraint);
        }

        private void EditConstraintCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.EditConstraint) ?? false;
        }

        private void RemoveConstraintCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.RemoveConstraint);
        }

        private void RemoveConstraintCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.RemoveConstraint) ?? false;
        }

        private void UndoCommand(IServerDocumentView view, StringBuilder parameters)
        {
            GetCommandProxy(view)
                ?.ExecuteCommand(CommandIds.Undo);
        }

        /// <summary>
        /// The caption is rebuilt on every query. Example: an UndoCommandCaption of "Add
        /// Constraint" gives "&amp;Undo [Add Constraint]"; an empty caption leaves "&amp;Undo". The
        /// ampersand marks the menu mnemonic.
        /// </summary>
        private void UndoCommandState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(view)
                ?.CanExecuteCommand(CommandIds.Undo) ?? false;
            caption.Clear();
            caption.Append("&Undo");
            if (view.GetOwnerDocument() is ConstraintsServerDocumentBase document &&  !string.IsNullOrEmpty(document.UndoCommandCaption))
            {
                caption.Append($" [{document.UndoCommandCaption}]");
            }
        }

        private void RedoCommand(IServerDocumentView view, StringBuilder parameters)
        {
            GetCommandProxy(view)
                ?.ExecuteCommand(CommandIds.Redo);
        }

        /// <summary>
        /// Same caption rule as undo, using RedoCommandCaption.
        /// </summary>
        private void RedoCommandState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(view)
                ?.CanExecuteCommand(CommandIds.Redo) ?? false;
            caption.Clear();
            caption.Append("&Redo");
            if (view.GetOwnerDocument() is ConstraintsServerDocumentBase document && !string.IsNullOrEmpty(document.RedoCommandCaption))
            {
                caption.Append($" [{document.RedoCommandCaption}]");
            }
        }

        /// <summary>
        /// Parameters may carry a DocumentId naming the target constraint document. That document
        /// is brought to front before the command runs, and the full parameter string is passed on.
        /// </summary>
        private void CrossProbeToConstraintCommand(IServerDocumentView view, StringBuilder parameters)
        {
            GetCommandProxy(view, parameters, true)
                ?.ExecuteCommand(CommandIds.CrossProbeToConstraint, parameters?.ToString());
        }

        /// <summary>
        /// The state check uses only the view's owner document, not any DocumentId in the
        /// parameters.
        /// </summary>
        private void CrossProbeToConstraintCommandState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(view)
                ?.CanExecuteCommand(CommandIds.CrossProbeToConstraint, parameters) ?? false;
        }

        private void CrossProbeToRuleCommand(IServerDocumentView view, StringBuilder parameters)
        {
            GetCommandProxy(view, parameters, true)
                ?.ExecuteCommand(CommandIds.CrossProbeToRule, parameters?.ToString());
        }

        private void CrossProbeToRuleCommandState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(view)
                ?.CanExecuteCommand(CommandIds.CrossProbeToRule, parameters) ?? false;
        }

        private void ShowCustomScopesCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.ShowCustomScopes) ?? false;
        }

        private void ShowCustomScopesCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.ShowCustomScopes);
        }

        private void CrossProbeCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.CrossProbe);
        }

        private void CrossProbeCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.CrossProbe) ?? false;
        }

        /// <summary>
        /// The template load and save commands map to the proxy's OpenFromVault, OpenFromFile,
        /// SaveToVault and SaveToFile ids, not to their own registered ids.
        /// </summary>
        private void LoadTemplateFromVaultCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.OpenFromVault) ?? false;
        }

        private void LoadTemplateFromVaultCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.OpenFromVault);
        }

        private void LoadTemplateFromFileCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.OpenFromFile) ?? false;
        }

        private void LoadTemplateFromFileCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.OpenFromFile);
        }

        private void SaveCopyToVaultCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.SaveToVault) ?? false;
        }

        private void SaveCopyToVaultCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.SaveToVault);
        }

        private void SaveTemplateToFileCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.SaveToFile) ?? false;
        }

        private void SaveTemplateToFileCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.SaveToFile);
        }

        /// <summary>
        /// Returns a proxy only for a ConstraintsDocumentEditorView owned by a constraint document
        /// with a container. Otherwise it returns null, and the callers' null-conditional calls
        /// make the command a no-op.
        /// </summary>
        private ICommandProxyManagerService GetCommandProxy(IServerDocumentView context)
        {
            return (context as ConstraintsDocumentEditorView)?.OwnerDocument is not ConstraintsServerDocumentBase document
                ? null
                : document.Container?.Resolve<ICommandProxyManagerService>();
        }

        /// <summary>
        /// A DocumentId that parses as a Guid selects that open constraint document;
        /// SingleOrDefault throws if two documents share the id. An unparseable or absent id falls
        /// back to the view's owner.
        /// </summary>
        private ICommandProxyManagerService GetCommandProxy(IServerDocumentView context, StringBuilder parameters, bool showDocument)
        {
            ConstraintsServerDocumentBase document = null;

            if (DxpHelper.GetParameterValue(parameters?.ToString(), "DocumentId", out var documentIdString))
            {
                if (!string.IsNullOrEmpty(documentIdString) && Guid.TryParse(documentIdString, out var documentId))
                {
                    document = DxpHelper.GetDocuments(this).OfType<ConstraintsServerDocumentBase>().SingleOrDefault(sd => sd.ConstraintDocument.DocumentId == documentId);
                }
            }

            document ??= (context as ConstraintsDocumentEditorView)?.OwnerDocument as ConstraintsServerDocumentBase;

            // The document is shown only when one was found and showDocument was requested.
            if (document != null & showDocument)
            {
                Client.ShowDocument(document);
            }

            return document?.Container?.Resolve<ICommandProxyManagerService>();
        }

        /// <summary>
        /// Schematic documents show "&amp;Save"; every other kind shows "&amp;Save to PCB".
        /// </summary>
        private void SaveCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
        {
            enabled = GetCommandProxy(context)
                ?.CanExecuteCommand(CommandIds.Save) ?? false;

            caption.Clear();
            caption.Append(context.GetOwnerDocument() is ConstraintsServerSchDocument ? "&Save" : "&Save to PCB");
        }

        private void SaveCommand(IServerDocumentView context, StringBuilder parameters)
        {
            GetCommandProxy(context)
                ?.ExecuteCommand(CommandIds.Save);
        }

        /// <summary>
        /// One menu item per unit, chosen by the Index parameter. A non-numeric or out-of-range
        /// index hides the item, and no measurement state hides it as well. A missing Index leaves
        /// the host's defaults. Otherwise the caption becomes the unit name and checked shows
        /// whether that unit is active.
        /// </summary>
        private void SwitchMeasurementCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
        {
            var commandProxy = GetCommandProxy(context);
            var stateDictonary = commandProxy?.GetCommandState(CommandIds.ChangeMeasurementUnits);

            if (stateDictonary != null)
            {
                if (DxpHelper.GetParameterValue(parameters.ToString(), "Index", out var indexString))
                {
                    if (!int.TryParse(indexString, out var index))
                    {
                        visible = false;

                        return;
                    }

                    var unitsList = (List<string>)stateDictonary["names"];

                    if (index >= unitsList.Count)
                    {
                        visible = false;

                        return;
                    }
                    
                    var activatedList = ((List<Func<bool>>)stateDictonary["activated"]);
                    
                    @checked = index >= unitsList.Count || activatedList[index]();
                    enabled = commandProxy.CanExecuteCommand(CommandIds.ChangeMeasurementUnits, index);

                    caption.Clear();
                    caption.Append(unitsList[index]);
                }
            }
            else
            {
                visible = false;
            }
        }

        /// <summary>
        /// Index is expected to be an integer; int.Parse throws a FormatException otherwise. A
        /// missing Index does nothing.
        /// </summary>
        private void SwitchMeasurementCommand(IServerDocumentView context, StringBuilder parameters)
        {
            if (DxpHelper.GetParameterValue(parameters.ToString(), "Index", out var indexString))
            {
                var index = int.Parse(indexString);

                GetCommandProxy(context)?.ExecuteCommand(CommandIds.ChangeMeasurementUnits, index);
            }
        }

        /// <summary>
        /// Visible only for PCB, PCBLIB or SCH owners. For a standalone document (focused project
        /// of Default kind) the board must have a clearance matrix, so a schematic owner with no
        /// board stays hidden. Inside a project, the project must use the constraint manager flow.
        /// </summary>
        private void OpenManagerCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            visible = false;
            var document = context?.GetOwnerDocument();
            var kind = document?.GetKind();

            if (supportedDocuments.Contains(kind))
            {
                var focusedProject = Workspace.DM_FocusedProject();
                var isStandaloneDocument = focusedProject != null && focusedProject.DM_ObjectKind() == TWorkspaceObjectId.Default;

                if (isStandaloneDocument)
                {
                    var pcbDocument = document as IPCBDocumentInterface;

                    visible = (pcbDocument?.GetIBoard() as IPCB_BoardEx)?.HasClearanceMatrix() ?? false;
                }
                else
                {
                    visible = (focusedProject as IProjectProperties)?.DM_ConstraintManagerFlow() ?? false;
                }
            }
        }

        /// <summary>
        /// Reuses an open constraint document keyed by the source file name, or creates a hidden
        /// one. It then passes the parameters on as the highlight rule and brings the document to
        /// front. A missing kind or file name stops it.
        /// </summary>
        private void OpenManagerCommand(IServerDocumentView context, StringBuilder parameters)
        {
            CollectConstraintManagerCommandDetails(context, parameters, out var constraintDocKind, out var sourceDocFileName);

            if (constraintDocKind == null || sourceDocFileName == null)
            {
                return;
            }

            var constraintManagerServerDocument = GetDocumentByServerDocumentFileName(sourceDocFileName)
                       ?? CreateDocumentShowOrHide(constraintDocKind, sourceDocFileName, false);

            if (constraintManagerServerDocument is ConstraintsServerDocumentBase constraintsServerDocument)
            {
                constraintsServerDocument.SetHighlightRule(parameters);
            }

            Client.ShowDocument(constraintManagerServerDocument);
        }

        /// <summary>
        /// Left empty, so the host keeps its default state for this command.
        /// </summary>
        private void CreateNewDocumentCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
        {
        }

        /// <summary>
        /// Only the kind is needed: the request goes to WorkspaceManager to open a new object of
        /// that kind, and the source file name is not used.
        /// </summary>
        private void CreateNewDocumentCommand(IServerDocumentView context, StringBuilder parameters)
        {
            CollectConstraintManagerCommandDetails(context, parameters, out var constraintDocKind, out var sourceDocFileName);

            if (constraintDocKind == null)
            {
                return;
            }

            DxpHelper.SendCommandToModule("WorkspaceManager", "OpenObject", "ObjectKind=NewAnything|Kind=" + constraintDocKind + "|Source=Rcs");
        }

        /// <summary>
        /// With a view, the details come from its owner: PCB and PCBLIB give CstrPCB keyed by the
        /// document file, and SCH gives CstrSCH keyed by the owning project's full path. All sheets
        /// of one project thus share one constraint document. Without a view, the Kind and
        /// ProjectFullPath parameters are used.
        /// </summary>
        private void CollectConstraintManagerCommandDetails(IServerDocumentView context, StringBuilder parameters, out string constraintDocKind, out string sourceDocFileName)
        {
            constraintDocKind = null;
            sourceDocFileName = null;

            if (context != null)
            {
                var document = context.GetOwnerDocument();
                var kind = document?.GetKind();

                if (!supportedDocuments.Contains(kind))
                {
                    return;
                }

                // PCB is the default, and the schematic branch below overrides both values.
                constraintDocKind = "CstrPCB";
                sourceDocFileName = document?.GetFileName();

                if (schDocuments.Contains(kind))
                {
                    var workspaceDocument = Workspace.DM_GetDocumentFromPath(sourceDocFileName);

                    sourceDocFileName = workspaceDocument.DM_Project().DM_ProjectFullPath();
                    constraintDocKind = "CstrSCH";
                }
            }
            else
            {
                DxpHelper.GetParameterValue(parameters.ToString(), "Kind", out constraintDocKind);
                DxpHelper.GetParameterValue(parameters.ToString(), "ProjectFullPath", out sourceDocFileName);
            }
        }

        /// <summary>
        /// Order of preference: the focused document when its kind is Schematic, then the first SCH
        /// document in the project that is already open, then the first SCH document loaded now. A
        /// project with no SCH documents yields null.
        /// </summary>
        private IServerDocument GetOrLoadSchematicServerDocument(IProject project)
        {
            var activeSchDocument = Workspace.DM_FocusedDocument()?.DM_ServerDocument();

            if (activeSchDocument?.GetKind() == "Schematic")
            {
                return activeSchDocument;
            }

            var schDocuments = project.GetLogicalDocuments("SCH").ToList();
            var openedSchDocument = schDocuments.FirstOrDefault(doc => doc.DM_ServerDocument() != null);

            if (openedSchDocument != null)
            {
                return openedSchDocument.DM_ServerDocument();
            }

            var schDocument = schDocuments.FirstOrDefault();
            schDocument?.DM_LoadDocument();

            return schDocument?.DM_ServerDocument();
        }

        /// <summary>
        /// Finds or creates the project's schematic constraint document. It then loads the view
        /// model, imports the directives and saves the data. A document created here is closed
        /// afterwards unless keepServerDocumentOpen is set; one kept open is told its data was
        /// synchronized.
        /// </summary>
        private void ImportFromSchematic(IProject project, bool keepServerDocumentOpen = false)
        {
            var sch = GetOrLoadSchematicServerDocument(project);

            // A null result (no schematic in the project) ends the import before any constraint
            // document is created.
            if (sch == null)
            {
                return;
            }

            var projectPath = project.DM_ProjectFullPath();
            var newSchServerDocumentOpened = false;

            if (!(GetDocumentByServerDocumentFileName(projectPath) is ConstraintsServerSchDocument document))
            {
                newSchServerDocumentOpened = true;
                document = CreateDocumentShowOrHide("CstrSCH", projectPath, false) as ConstraintsServerSchDocument;

                if (document == null) // it could be cancelled during initialization
                {
                    return;
                }
            }
            else
            {
                // An existing document is refreshed from its data provider so the import starts
                // from the stored data.
                document.Repository?.DataProvider?.RefreshDocument(document.ConstraintDocument);
            }

            // LoadData must run before ImportFromDirectives, so the import works on the current
            // model.
            var model = document.Container.Resolve<IMainViewModel>();
            model.LoadData();

            document.ImportFromDirectives();

            document.Repository?.DataProvider?.SaveData(document.ConstraintDocument);

            if (!keepServerDocumentOpen && newSchServerDocumentOpened)
            {
                Client.CloseDocument(document);

                return;
            }

            document.Messenger.Send(new DataSynchronizedMessage(this));
        }

        /// <summary>
        /// For every PCB in the project: open it if needed, create a hidden constraint document,
        /// load and migrate its data, save, close the constraint document and save the board
        /// document. A board opened here is closed in finally, even after an exception.
        /// </summary>
        private void ImportFromPcb(IProject project)
        {
            foreach (var pcbDocument in project.GetLogicalDocuments("PCB"))
            {
                bool documentOpenedInThisSession = false;

                var serverDocument = pcbDocument.DM_ServerDocument();

                if (serverDocument == null)
                {
                    documentOpenedInThisSession = true;

                    // If loading fails, serverDocument stays null and the board is skipped;
                    // nothing is closed because nothing was opened.
                    if (pcbDocument.DM_LoadDocument())
                    {
                        serverDocument = pcbDocument.DM_ServerDocument();
                    }
                }

                if (serverDocument != null)
                {
                    try
                    {
                        if (CreateDocumentShowOrHide("CstrPCB", serverDocument.GetFileName(), false) is ConstraintsServerPcbDocument document)
                        {
                            var model = document.Container.Resolve<IMainViewModel>();
                            model.LoadData();

                            document.Container.Resolve<IDataProviderRepository>().MigrateProject(document.ConstraintDocument);

                            document.Repository?.DataProvider.SaveData(document.ConstraintDocument);

                            Client.CloseDocument(document);
                            serverDocument.DoFileSave(String.Empty);
                        }
                    }
                    finally
                    {
                        if (documentOpenedInThisSession)
                        {
                            Client.CloseDocument(serverDocument);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires a focused project that is an IDXPProject. A false dialog result cancels before
        /// the progress dialog appears. The steps run in order: switch the project flow, compile,
        /// import schematic directives with the document kept open, import every PCB, open the
        /// manager, report the result. The progress dialog is hidden in finally, including when the
        /// flow switch fails.
        /// </summary>
        private void MigrateProjectToConstraintManagerFlowCommand(IServerDocumentView context, StringBuilder parameters)
        {
            var project = Workspace.DM_FocusedProject();

            if (project == null)
            {
                return;
            }

            if (!(project is IDXPProject dxpProject))
            {
                return;
            }

            var result = new ProjectMigrationDialog().ShowDialog();
            var movedForwardValue = false;

            if (result == movedForwardValue)
            {
                return;
            }

            DialogService.ShowLoadingProgressDialog(Resources.ProjectMigrationDialog_MigrationInProgress_Title, Resources.ProjectMigrationDialog_MigrationInProgress_Description, 0);

            try
            {
                if (!dxpProject.DM_MigrateToConstraintManagerFlow())
                {
                    return;
                }

                project.DM_CompileProjectOrDocument(null);
                ImportFromSchematic(project, true);
                ImportFromPcb(project);

                // Empty parameters make the kind and file come from the view. Without a view
                // nothing opens.
                OpenManagerCommand(context, new StringBuilder());

                // The completion message carries the project's file name, with the image index
                // chosen from the default error level.
                Workspace.DM_MessagesManager().AddMessage(
                    Resources.ProjectMigrationDialog_ProjectMigrated_Class,
                    Resources.ProjectMigrationDialog_ProjectMigrated_Description,
                    Resources.ProjectMigrationDialog_ProjectMigrated_Source,
                    Path.GetFileName(project.DM_ProjectFullPath()),
                    string.Empty,
                    string.Empty,
                    Utils.GetImageIndexByErrorLevel(default(TErrorLevel)),
                    false,
                    string.Empty,
                    string.Empty);
            }
            finally
            {
                DialogService.HideLoadingProgressDialog();
            }
        }

        /// <summary>
        /// Visible only when the product feature allows the wizard and the owner kind is supported.
        /// The focused project must be neither standalone nor a reuse block, and must not yet use
        /// the constraint manager flow. Enabled is left untouched.
        /// </summary>
        private void MigrateProjectToConstraintManagerFlowCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            visible = false;

            if (!(Workspace is IProductFeatures productFeatures) || !productFeatures.GetConstraintManagerFeatures().ProjectMigrationWizard())
            {
                return;
            }

            var document = context?.GetOwnerDocument();
            var kind = document?.GetKind();

            if (!supportedDocuments.Contains(kind))
            {
                return;
            }

            var project = Workspace.DM_FocusedProject();

            if (project == null || project.DM_ObjectKind() == TWorkspaceObjectId.Default || project.DM_IsReuseBlock())
            {
                return;
            }

            if (!(project is IProjectProperties projectProperties))
            {
                return;
            }

            visible = !projectProperties.DM_ConstraintManagerFlow();
        }

        /// <summary>
        /// A constraint document created by this import is closed again afterwards, because
        /// keepServerDocumentOpen is false.
        /// </summary>
        private void ImportFromSchematicDirectivesCommand(IServerDocumentView context, StringBuilder parameters)
        {
            var project = Workspace.DM_FocusedProject();

            if (project == null)
            {
                return;
            }

            ImportFromSchematic(project, false);
        }

        /// <summary>
        /// Enabled but always hidden, so the command is not offered through this state handler.
        /// </summary>
        private void ImportFromSchematicDirectivesCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
            visible = false;
        }

        /// <summary>
        /// Scans constraint documents of both kinds and returns the first whose
        /// ServerDocumentFileName matches case-insensitively, or null.
        /// </summary>
        public IServerDocument GetDocumentByServerDocumentFileName(string serverDocumentFileName)
        {
            var openDocsCount = base.GetDocumentCount();

            for (var i = 0; i < openDocsCount; i++)
            {
                if (!(base.GetDocuments(i) is ConstraintsServerDocumentBase document))
                {
                    continue;
                }

                if (string.Equals(document.ServerDocumentFileName, serverDocumentFileName, StringComparison.OrdinalIgnoreCase))
                {
                    return document;
                }
            }

            return null;
        }
    }
}
