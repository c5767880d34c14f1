/*
 * Exposes the SI Analyzer commands to the host and keeps SIA documents tied to their PCB boards.
 * Command handlers reach a document's own Autofac container through GetCommandProxy and forward to
 * the ICommandProxyManager resolved there; that container is built and attached in
 * NewDocumentInstance. The open command first looks for an open unsaved SIA document for the
 * board, then for a matching .sik file in the project, and otherwise creates a new one. Host
 * notifications of type "melnotro.dxp.document" update, re-read or close the SIA documents whose
 * board ID matches the notifying document's board.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using DXP;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.DxpIntegration;
using SIAnalyzer.PcbIntegration;
using SIAnalyzer.Services;
using EDP;
using PCB;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Properties;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using CommandProxyManager = SIAnalyzer.Services.CommandProxyManager;

namespace SIAnalyzer;

[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
public class SIAnalyzerServerModule : ServerModule
{
    /// <summary>
    /// Notification code that ReceiveNotificationImpl sends to OnDocumentChanged.
    /// </summary>
    public const int DocumentChangedNotification = 56;

    /// <summary>
    /// Registers each command name with its execute handler and its state handler. The host calls
    /// the state handler to fill in enabled, checked, visible and caption.
    /// </summary>
    protected override void InitializeCommands()
    {
        var commandLauncher = CommandLauncher;
        commandLauncher.RegisterCommand("CreateNewSIAnalyzerDocument", CreateSIAnalyzerDocumentCommand, RunSIAnalyzerCommandState);
        commandLauncher.RegisterCommand("OpenSIAnalyzerDocument", OpenSIAnalyzerDocumentCommand, RunSIAnalyzerCommandState);
        commandLauncher.RegisterCommand("SwitchMeasurement", SwitchMeasurementCommand, SwitchMeasurementCommandState);
        commandLauncher.RegisterCommand("ToggleMeasurement", ToggleMeasurementCommand, ToggleMeasurementCommandState);
        commandLauncher.RegisterCommand("ManageNets", ManageNetsCommandCommand, ManageNetsCommandCommandState);
    }

    private void ManageNetsCommandCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
        var commandProxy = GetCommandProxy(argcontext);
        commandProxy?.ExecuteCommand(SIAnalyzer.Services.CommandProxyManager.Commands.ManageNetsCommand, null);
    }

    private void ManageNetsCommandCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
        var commandProxy = GetCommandProxy(argcontext);
        enabled = commandProxy?.CanExecuteCommand(SIAnalyzer.Services.CommandProxyManager.Commands.ManageNetsCommand, null) ?? false;
    }

    private void ExportToServerCommand(IServerDocumentView argcontext, System.Text.StringBuilder argparameters)
    {
        var commandProxy = GetCommandProxy(argcontext);
        commandProxy?.ExecuteCommand(SIAnalyzer.Services.CommandProxyManager.Commands.ExportToServerCommand, argparameters);
    }

    /// <summary>
    /// Refuses to create a document when there is no current project, when the current project is
    /// the free-documents project, or when the project holds no PCB document. Otherwise it asks the
    /// workspace manager to open a new SIAKeysight object.
    /// </summary>
    private void CreateSIAnalyzerDocumentCommand(IServerDocumentView argcontext, System.Text.StringBuilder argparameters)
    {
        var workspaceManager = Client?.GetDXPWorkspace() as IWorkspace;

        var freeProject = workspaceManager.DM_FreeDocumentsProject();
        var project = DxpHelper.GetCurrentProject();
        if (project == null || freeProject == project || !ProjectHasPcbDoc(project))
        {
            MessageBox.ShowError(Resources.FreeProjectErrorMessage, Resources.ErrorDialogTitle);
            return;
        }

        DxpHelper.SendCommandToModule("WorkspaceManager", "OpenObject", "ObjectKind=NewAnything|Kind=SIAKeysight|SourceId=Rcs");
    }

    /// <summary>
    /// Uses the view's owner document, or the current document when no view is given. Only PCB or
    /// SCH documents that resolve to a board go on. The SIA document is then found or made in three
    /// steps, each tried only if the one before gave null.
    /// </summary>
    private void OpenSIAnalyzerDocumentCommand(IServerDocumentView documentView, System.Text.StringBuilder argparameters)
    {
        var document = (documentView != null ? IServerDocumentViewHelper.GetOwnerDocument(documentView) : null) ?? DxpHelper.GetCurrentDocument();

        if (!IsDocumentSupported(document))
        {
            return;
        }

        var board = DxpHelper.GetBoardFromDocument(document);
        if (board == null)
        {
            return;
        }

        var pcbFileName = board.GetState_FileName();

        var siaDocument = GetDocumentByPcbFileName(pcbFileName);

        // For a board file named Board.PcbDoc, this looks for a SIAKeysight project document whose
        // full path is Board.sik in the same folder (compared case-insensitively).
        siaDocument ??= OpenSIDocumentFromProject(DxpHelper.GetProjectByDocumentName(board), pcbFileName);
        // If no document is found, a new SIAKeysight document is created for the PCB file name,
        // and Client.ShowDocument then displays it.
        siaDocument ??= CreateDocumentShowOrHideImpl("SIAKeysight", pcbFileName, false);
        Client.ShowDocument(siaDocument);
    }

    /// <summary>
    /// Returns the first open SIA document whose PcbFileName matches without regard to case and
    /// whose own file does not exist on disk. It returns null if no document matches.
    /// </summary>
    public IServerDocument GetDocumentByPcbFileName(string pcbFileName)
    {
        for (var i = 0; i < DocumentCount; i++)
        {
            if (GetDocuments(i) is SIAServerDocument siaServerDocument &&
                string.Equals(siaServerDocument.PcbFileName, pcbFileName, StringComparison.OrdinalIgnoreCase) &&
                !File.Exists(siaServerDocument.GetFileName()))
            {
                return siaServerDocument;
            }
        }

        return null;
    }

    private IServerDocument OpenSIDocumentFromProject(IProject project, string pcbFileName)
    {
        var siaFullPath = Path.ChangeExtension(pcbFileName, ".sik");
        for (var siaIndex = 0; siaIndex < project.DM_LogicalDocumentCount(); siaIndex++)
        {
            var siaDocument = IProjectHelper.DM_LogicalDocuments(project, siaIndex);
            if (string.Equals(siaDocument.DM_DocumentKind(), "SIAKeysight", StringComparison.OrdinalIgnoreCase) &&
                string.Equals(siaDocument.DM_FullPath(), siaFullPath, StringComparison.OrdinalIgnoreCase))
            {
                return Client.OpenDocument("SIAKeysight", siaDocument.DM_FullPath());
            }
        }

        return null;
    }

    /// <summary>
    /// Enabled follows the same project rules as CreateSIAnalyzerDocumentCommand. Visible is only
    /// ever set to false here, so when the focused document is PCB or SCH it keeps the value the
    /// host passed in.
    /// </summary>
    private void RunSIAnalyzerCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
        var workspaceManager = Client?.GetDXPWorkspace() as IWorkspace;

        var project = DxpHelper.GetCurrentProject();

        enabled = true;
        if (project == null || workspaceManager.DM_FreeDocumentsProject() == project || !ProjectHasPcbDoc(project))
        {
            enabled = false;
        }

        var document = workspaceManager.DM_FocusedDocument();
        if (!IsDocumentSupported(document))
        {
            visible = false;
        }
    }

    /// <summary>
    /// Two overloads do the same kind test, one for project-model documents (DM_DocumentKind) and
    /// one for server documents (GetKind). A null document counts as unsupported.
    /// </summary>
    private bool IsDocumentSupported(IDocument document)
    {
        if (document == null)
        {
            return false;
        }

        return string.Equals(document.DM_DocumentKind(), "PCB", StringComparison.OrdinalIgnoreCase) ||
               string.Equals(document.DM_DocumentKind(), "SCH", StringComparison.OrdinalIgnoreCase);
    }

    private bool IsDocumentSupported(IServerDocument document)
    {
        if (document == null)
        {
            return false;
        }

        return string.Equals(document.GetKind(), "PCB", StringComparison.OrdinalIgnoreCase) ||
               string.Equals(document.GetKind(), "SCH", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns true as soon as one logical document has kind "PCB". Unlike IsDocumentSupported,
    /// this comparison is case-sensitive.
    /// </summary>
    private bool ProjectHasPcbDoc(IProject project)
    {
        if (project == null)
        {
            return false;
        }

        var count = project.DM_LogicalDocumentCount();
        for (var index = 0; index < count; index++)
        {
            var sourceDocument = IProjectHelper.DM_LogicalDocuments(project, index);
            if (sourceDocument.DM_DocumentKind() == "PCB")
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Moves to the next measurement unit in the "ChangeMeasurementUnits" state and wraps at the
    /// end. With three names and unit 2 active, newIndex 3 is past the last index 2, so it becomes
    /// 0. If no unit reports activated, currentIndex stays 0 and unit 1 is chosen.
    /// </summary>
    private void ToggleMeasurementCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
        var commandState = GetCommandProxy(argcontext)?.GetCommandState("ChangeMeasurementUnits");
        if (commandState != null)
        {
            var names = (List<string>)commandState["names"];
            var isActivated = (List<Func<bool>>)commandState["activated"];

            var unitsCount = names.Count;
            var currentIndex = 0;
            for (var i = 0; i < unitsCount; i++)
            {
                if (isActivated[i]())
                {
                    currentIndex = i;
                    break;
                }
            }

            var newIndex = currentIndex + 1;
            if (newIndex > unitsCount - 1)
            {
                newIndex = 0;
            }

            GetCommandProxy(argcontext)?.ExecuteCommand("ChangeMeasurementUnits", newIndex);
        }
    }

    private void ToggleMeasurementCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
        enabled = true;
    }

    /// <summary>
    /// Returns null unless the view is an SIADocumentEditorView owned by an SIAServerDocument that
    /// has a container. Every handler that uses it stops quietly on null.
    /// </summary>
    private ICommandProxyManager GetCommandProxy(IServerDocumentView documentView)
    {
        var document = (documentView as SIADocumentEditorView)?.OwnerDocument as SIAServerDocument;
        var container = document?.Container;
        if (container == null)
        {
            return null;
        }

        return container.Resolve<ICommandProxyManager>();
    }

    private void SwitchMeasurementCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
        var index = int.Parse(GetParameterValue("Index", argParameters.ToString()));

        GetCommandProxy(argcontext)?.ExecuteCommand("ChangeMeasurementUnits", index);
    }

    /// <summary>
    /// Splits host parameters on '|' and returns the text after the first '=' in the first segment
    /// that starts with paramName. For "Index=2|Foo=1" and "Index" it returns "2". It returns null
    /// if no segment matches or the matching segment has no '='.
    /// </summary>
    private string GetParameterValue(string paramName, string sourceParams)
    {
        var paramValue = sourceParams.Split('|').FirstOrDefault(x => x.StartsWith(paramName));
        if (paramValue == null)
        {
            return null;
        }

        var paramName_Value = paramValue.Split('=');
        if (paramName_Value.Length < 2)
        {
            return null;
        }

        return paramName_Value[1];
    }

    /// <summary>
    /// Each menu entry passes its own Index. The entry is hidden when the proxy has no
    /// "ChangeMeasurementUnits" state, when Index does not parse, or when it is not below the
    /// number of names. Otherwise the entry is checked if its unit is active and gets that unit's
    /// name as caption.
    /// </summary>
    private void SwitchMeasurementCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
        var commandState = GetCommandProxy(argcontext)?.GetCommandState("ChangeMeasurementUnits");
        if (commandState is not null)
        {
            if (!int.TryParse(GetParameterValue("Index", argParameters.ToString()), out var index))
            {
                visible = false;

                return;
            }

            var names = (List<string>)commandState["names"];
            if (index >= names.Count)
            {
                visible = false;
                return;
            }

            var isActivated = (List<Func<bool>>)commandState["activated"];
            @checked = index >= names.Count ? false : isActivated[index]();
            enabled = GetCommandProxy(argcontext).CanExecuteCommand("ChangeMeasurementUnits", index);
            caption.Clear().Append(names[index]);

            return;
        }

        visible = false;
    }

    private void SaveSIAnalyzerDocumentCopyCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
        GetCommandProxy(argcontext)?.ExecuteCommand(CommandProxyManager.Commands.SaveSIAnalyzerDocumentCopyCommand, null);
    }

    private void SaveSIAnalyzerDocumentCopyCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
        var commandProxy = GetCommandProxy(argcontext);
        enabled = commandProxy?.CanExecuteCommand(CommandProxyManager.Commands.SaveSIAnalyzerDocumentCopyCommand, null) ?? false;
    }

    private void SaveToFileCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
        GetCommandProxy(argcontext)?.ExecuteCommand(CommandProxyManager.Commands.SaveSIAnalyzerDocumentCommand, null);
    }

    private void SaveToFileCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
        var commandProxy = GetCommandProxy(argcontext);
        enabled = commandProxy?.CanExecuteCommand(CommandProxyManager.Commands.SaveSIAnalyzerDocumentCommand, null) ?? false;
    }

    private void LoadFromFileCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
        var commandProxy = GetCommandProxy(argcontext);
        enabled = commandProxy?.CanExecuteCommand(CommandProxyManager.Commands.LoadSIAnalyzerDocumentCommand, null) ?? false;
    }

    private void LoadFromFileCommand(IServerDocumentView argcontext, System.Text.StringBuilder argparameters)
    {
        GetCommandProxy(argcontext)?.ExecuteCommand(CommandProxyManager.Commands.LoadSIAnalyzerDocumentCommand, null);
    }

    /// <summary>
    /// Hooks OnUnhandledException into the AppDomain, so unhandled exceptions from any thread are
    /// passed to the host client as text.
    /// </summary>
    public SIAnalyzerServerModule(IClient client)
        : base(client, "SIAnalyzerKeysight")
    {
        Client = client;

        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
    }

    public IClient Client { get; }

    /// <summary>
    /// Returns null, after showing an error, if the file is missing or setup throws. Any kind other
    /// than "SIAKeysight" throws InvalidOperationException, and this happens outside the try block.
    /// </summary>
    protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
    {
        if (!File.Exists(argFileName))
        {
            MessageBox.ShowError(Resources.ErrorFileNotExists, Resources.ErrorDialogTitle);
            return null;
        }

        SIAServerDocument document;
        if (argKind == "SIAKeysight")
            document = new SIAServerDocument(this, argKind, argFileName);
        else
            throw new InvalidOperationException(Resources.UnknownDocumentKindException + " " + argKind);

        try
        {
            // The container is attached before Initialize runs. GetCommandProxy later resolves
            // ICommandProxyManager from the same container.
            var container = SIAnalyzer.Services.ContainerBuilderService.Build(document.GetServices());

            document.InitContainer(container);
            document.Initialize();
            // Registers the SIA file as a source document of the PCB's parent project, when that
            // project exists.
            document.PcbDocumentParentProject()?.DM_AddSourceDocument(document.GetFileName());
        }
        catch (Exception ex)
        {
            MessageBox.ShowError(ex.Message, Resources.ErrorDialogTitle);
            return null;
        }

        return document;
    }

    protected override IServerDocumentView CreateServerDocViewImpl(string argName, IServerDocument argDocument)
    {
        return argDocument.GetViewByName("SiaKeysightPanelView");
    }

    /// <summary>
    /// The base handler always runs first. Only typed notifications of type "melnotro.dxp.document"
    /// reach the switch, and codes with no case are ignored.
    /// </summary>
    protected override void ReceiveNotificationImpl(INotification notification)
    {
        base.ReceiveNotificationImpl(notification);

        var notificationCode = notification.GetCode();
        if ((notification as ITypedNotification)?.GetNotificationType() != "melnotro.dxp.document")
        {
            return;
        }

        switch (notificationCode)
        {
            case 3:
                OnDocumentActivating(notification);
                break;
            case 4:
                OnDocumentNameChanging(notification);
                break;
            case 8:
                OnDocumentBeforeClose(notification);
                break;
            case DocumentChangedNotification:
                OnDocumentChanged(notification);
                break;
        }
    }

    /// <summary>
    /// Sets IsSynchronized to false on every SIA document bound to the changed document's board.
    /// </summary>
    private void OnDocumentChanged(INotification notification)
    {
        foreach (var siaDoc in GetChildSiaDocuments(notification))
        {
            siaDoc.SiaRepository.DocumentInternal.IsSynchronized = false;
        }
    }

    private void OnDocumentActivating(INotification notification)
    {
        GetCurrentSiaDocument(notification)?.SiaRepository.ReadBuiltInSpecifications();
    }

    /// <summary>
    /// Each SIA document bound to the renamed document's board takes its file name from
    /// FullDocumentFilePath, or from DocumentFileName when that path is empty. Its display name is
    /// refreshed as well.
    /// </summary>
    private void OnDocumentNameChanging(INotification notification)
    {
        var siaDocuments = GetChildSiaDocuments(notification);
        if (siaDocuments != null)
        {
            foreach (var siaDoc in siaDocuments)
            {
                var fileName = !string.IsNullOrEmpty(siaDoc.SiaRepository.DocumentInternal.FullDocumentFilePath)
                    ? siaDoc.SiaRepository.DocumentInternal.FullDocumentFilePath
                    : siaDoc.SiaRepository.DocumentInternal.DocumentFileName;

                siaDoc.SetFileName(fileName);
                siaDoc.SetDisplayName(siaDoc.SiaRepository.DocumentInternal.DisplayName);
            }
        }
    }

    /// <summary>
    /// When an SIAKeysight document closes and it is the only SIA document on its PCB's board, the
    /// PCB's panel view source is cleared. When a PCB closes, every SIA document bound to its board
    /// is closed too. Other kinds of document are ignored.
    /// </summary>
    private void OnDocumentBeforeClose(INotification notification)
    {
        var data = ((ITypedNotification)notification).GetNotificationData() as IDataForDocumentNotification;
        var closedDocument = data?.GetServerDocument();

        if (closedDocument != null && string.Equals(closedDocument.GetKind(), "SIAKeysight", StringComparison.InvariantCultureIgnoreCase))
        {
            var pcbDocument = DxpHelper.GetDocumentByPath((closedDocument as SIAServerDocument)?.PcbFileName);
            if (pcbDocument != null)
            {
                var panelView = pcbDocument.GetViewByName("SiaKeysightPanelView");
                var siaDocs = GetChildSiaDocuments(pcbDocument).ToList();
                if (panelView != null && siaDocs.Count == 1 && siaDocs[0] == closedDocument)
                {
                    if (panelView is not SiaServerDocumentPanelView panel)
                    {
                        return;
                    }

                    panel.ClearViewSource();
                }
            }

            return;
        }

        if (closedDocument != null && !string.Equals(closedDocument.GetKind(), "PCB", StringComparison.InvariantCultureIgnoreCase))
        {
            return;
        }

        // ToList takes a snapshot of the lazy document scan before any document is closed, so
        // closing does not change the sequence while it is being walked.
        var siaDocuments = GetChildSiaDocuments(notification).ToList();
        foreach (var siaDoc in siaDocuments)
        {
            try
            {
                Client.CloseDocument(siaDoc);
            }
            finally
            {
                // Sia file was deleted during closing
                if (!File.Exists(siaDoc.GetFileName()))
                {
                    // After the close attempt, even if it threw, the SIA file is removed from the
                    // PCB's project when it no longer exists on disk.
                    siaDoc?.PcbDocumentParentProject()?.DM_RemoveSourceDocument(siaDoc.GetFileName());
                }
            }
        }
    }

    /// <summary>
    /// Get SIA documents added to given document
    /// </summary>
    internal IEnumerable<SIAServerDocument> GetChildSiaDocuments(IServerDocument document)
    {
        // Runs lazily, one step per item taken. Documents are matched by board ID, not by file
        // name, and a document with no board yields nothing.
        var board = DxpHelper.GetBoardFromDocument(document);
        if (board == null)
        {
            yield break;
        }

        for (var i = 0; i < DocumentCount; i++)
        {
            if (GetDocuments(i) is SIAServerDocument siaServerDocument &&
                siaServerDocument.PcbBoard?.GetState_BoardID() == board.GetState_BoardID())
            {
                yield return siaServerDocument;
            }
        }
    }

    /// <summary>
    /// Get SIA documents added to given document
    /// </summary>
    private IEnumerable<SIAServerDocument> GetChildSiaDocuments(INotification notification)
    {
        // Casts to ITypedNotification directly. ReceiveNotificationImpl only calls this after a
        // successful typed check.
        var data = ((ITypedNotification)notification).GetNotificationData() as IDataForDocumentNotification;
        var document = data?.GetServerDocument();

        return GetChildSiaDocuments(document);
    }

    /// <summary>
    /// Returns the notifying document only when it is an SIAServerDocument, and null otherwise.
    /// </summary>
    private SIAServerDocument GetCurrentSiaDocument(INotification notification)
    {
        var data = ((ITypedNotification)notification).GetNotificationData() as IDataForDocumentNotification;
        var document = data?.GetServerDocument();

        if (document is SIAServerDocument siaDoc)
        {
            return siaDoc;
        }

        return null;
    }

    private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        Client.HandleException(e.ExceptionObject.ToString());
    }

    /// <summary>
    /// SIA documents are disposed explicitly, then anything that implements IDisposable is
    /// disposed, and the base class then destroys the document.
    /// </summary>
    public override void DestroyDocumentImpl(IServerDocument argDocument)
    {
        if (argDocument is SIAServerDocument siaDocument)
        {
            siaDocument.Dispose();
        }

        (argDocument as IDisposable)?.Dispose();

        base.DestroyDocumentImpl(argDocument);
    }
}
