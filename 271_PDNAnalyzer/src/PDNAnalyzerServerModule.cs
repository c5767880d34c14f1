/*
 * Plugs the PDN analyzer into the host as a server module. It registers menu commands, creates
 * analyzer documents and reacts to the host's document notifications. Most command handlers find
 * the focused analyzer document's own container through GetCommandProxy and forward to the
 * ICommandProxyManager resolved there, so a command acts only when the active view is an analyzer
 * editor view. NewDocumentInstance builds that container for each new document before initializing
 * it, then adds the file to the PCB's project. Notifications keep analyzer documents tied to their
 * PCB: they are matched by board ID, renamed with it and closed when it closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Autofac;
using DXP;
using PCB;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DxpIntegration;
using PDNAnalyzer.PcbIntegration;
using PDNAnalyzer.Properties;
using PDNAnalyzer.Services;
using ServerDocument = PDNAnalyzer.DxpIntegration.PDNAServerDocument;
using Melnotro.Controls.Wpf;

namespace PDNAnalyzer
{
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
  public class PDNAnalyzerServerModule : ServerModule
  {
    /// <summary>
    /// Notification codes compared against GetNotificationCode for "melnotro.dxp.document"
    /// notifications in ReceiveNotificationImpl.
    /// </summary>
    private const int DocumentPanelShowNotification = 3;
    private const int DocumentRenameNotification = 4;
    private const int DocumentCloseNotification = 8;

    #region Commands

    /// <summary>
    /// Binds each host command name to an execute handler and a state handler. The host calls the
    /// state handler to decide whether the menu item is enabled, checked and visible, and what
    /// caption it shows. The names match the constants in CommandProxyManager.Commands.
    /// </summary>
    protected override void InitializeCommands()
    {
      var commandLauncher = CommandLauncher;
      commandLauncher.RegisterCommand("CreateNewPDNAnalyzerDocument", this.CreatePDNAnalyzerDocumentCommand, this.RunPdnAnalyzerCommandState);
      commandLauncher.RegisterCommand("OpenPDNAnalyzerDocument", this.OpenPDNAnalyzerDocumentCommand, this.RunPdnAnalyzerCommandState);

      commandLauncher.RegisterCommand("SwitchMeasurement", this.SwitchMeasurementCommand, this.SwitchMeasurementCommandState);
      commandLauncher.RegisterCommand("ToggleMeasurement", this.ToggleMeasurementCommand, this.ToggleMeasurementCommandState);
      commandLauncher.RegisterCommand("SaveTemplateToFile", this.SaveToFileCommand, this.SaveToFileCommandState);
      commandLauncher.RegisterCommand("LoadTemplateFromFile", this.LoadFromFileCommand, this.LoadFromFileCommandState);
      commandLauncher.RegisterCommand("SaveTemplateCopyToFile", this.SavePdnAnalyzerDocumentCopyCommand, this.SavePdnAnalyzerDocumentCopyCommandState);
      commandLauncher.RegisterCommand("ManageNets", this.ManageNetsCommandCommand, this.ManageNetsCommandCommandState);
      commandLauncher.RegisterCommand("AutorecognitionTopology", this.AutorecognitionTopologyCommand, this.AutorecognitionTopologyCommandState);
      commandLauncher.RegisterCommand("ExportToServer", this.ExportToServerCommand, this.CanExportToServerCommandState);
    }

    private void ExportToServerCommand(IServerDocumentView argcontext, System.Text.StringBuilder argparameters)
    {
      // Passes the raw parameter string through to the active analyzer document's proxy, and does
      // nothing when the view is not an analyzer editor view.
      var commandProxy = GetCommandProxy(argcontext);
      commandProxy?.ExecuteCommand("ExportToServer", argparameters.ToString());
    }

    /// <summary>
    /// Hides the command unless a server manager exists and is connected and the signed-in user has
    /// the named feature allowed. Only then is enabled taken from the proxy. Any exception also
    /// hides it.
    /// </summary>
    private void CanExportToServerCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      try
      {
        // A missing server manager yields null, which the ?? turns into true, so the command is
        // hidden.
        if (!EDP.Utils.GetDXPServerManager()?.IsConnected() ?? true)
        {
          visible = false;
          return;
        }

        var _user = EDP.Utils.GetDXPServerManager()?
          .GetEnterpriseVault()?
          .GetUserDetails();

        // With no user details the command stays hidden, whatever the feature check would say.
        if (_user is not null)
        {
          visible = _user?.IsSuffixedFeatureAllowed("KillSwitch_CoSimulatePOC") ?? false;
        }
        else
        {
          visible = false;
        }

        if (!visible)
        {
          return;
        }

        var commandProxy = GetCommandProxy(argcontext);
        enabled = commandProxy?.CanExecuteCommand("ExportToServer", null) ?? false;
      }
      catch (Exception)
      {
        visible = false;
      }
    }

    /// <summary>
    /// Shows an error box and stops when there is no current project, when it is the free documents
    /// project, or when it holds no PCB document. Otherwise it asks the WorkspaceManager module to
    /// open a new object of kind PDNAKeysight.
    /// </summary>
    private void CreatePDNAnalyzerDocumentCommand(IServerDocumentView argcontext, System.Text.StringBuilder argparameters)
    {
      var workspace = (this.Client?.GetDXPWorkspace() as IWorkspace);
      var currentProject = DxpHelper.GetCurrentProject();
      if (currentProject == null || workspace.DM_FreeDocumentsProject() == currentProject || !ProjectHasPcbDoc(currentProject))
      {
        MessageBox.ShowError(Resources.FreeProjectErrorMessage, Resources.ErrorDialogTitle);
        return;
      }

      var result = DxpHelper.SendCommandToModule(
        "WorkspaceManager",
        "OpenObject",
        "ObjectKind=NewAnything|Kind=PDNAKeysight|Source=Rcs");
    }

    private void OpenPDNAnalyzerDocumentCommand(IServerDocumentView documentView, System.Text.StringBuilder argparameters)
    {
      // Uses the view's owner document, falling back to the host's current document. Only a PCB or
      // schematic document that yields a board goes on.
      var currentDocument = documentView?.GetOwnerDocument() ?? DxpHelper.GetCurrentDocument();
      if (!this.IsDocumentSupported(currentDocument))
      {
        return;
      }

      var board = DxpHelper.GetBoardFromDocument(currentDocument);
      if (board is null)
      {
        return;
      }

      var pcbFileName = board.GetState_FileName();
      // Reuses an open analyzer document for the same PCB file, compared ignoring case. A new one
      // is created only when none matches.
      var analyserDocument = this.GetDocumentByPcbFileName(pcbFileName) ?? this.CreateDocumentShowOrHideImpl("PDNAKeysight", pcbFileName, false);
      this.Client.ShowDocument(analyserDocument);
    }

    /// <summary>
    /// Scans the open documents for an analyzer document whose PcbFileName equals the given name
    /// ignoring case and whose own file does not exist on disk, so a document saved to a file is
    /// never returned. Returns null when nothing matches.
    /// </summary>
    public IServerDocument GetDocumentByPcbFileName(string pcbFileName)
    {
      for (var i = 0; i < this.DocumentCount; ++i)
      {
        var document = GetDocuments(i) as ServerDocument;
        if (document != null &&
            string.Equals(document.PcbFileName, pcbFileName, StringComparison.OrdinalIgnoreCase) &&
            !File.Exists(document.GetFileName()))
        {
          return document;
        }
      }

      return null;
    }

    #region Commands states

    /// <summary>
    /// Enabled follows the same project checks as CreatePDNAnalyzerDocumentCommand. Visible is only
    /// ever cleared, when the focused document is not PCB or schematic; otherwise the value passed
    /// in is kept.
    /// </summary>
    private void RunPdnAnalyzerCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      var workspace = (this.Client?.GetDXPWorkspace() as IWorkspace);
      var currentProject = DxpHelper.GetCurrentProject();
      enabled = true;
      if (currentProject == null ||
          workspace.DM_FreeDocumentsProject() == currentProject ||
          !ProjectHasPcbDoc(currentProject))
      {
        enabled = false;
      }

      var currentDocument = workspace.DM_FocusedDocument();

      if (!IsDocumentSupported(currentDocument))
      {
        visible = false;
      }
    }

    /// <summary>
    /// The two overloads apply the same case-insensitive PCB or SCH kind test, one to a workspace
    /// document and one to a server document. Null counts as unsupported.
    /// </summary>
    private bool IsDocumentSupported(RT_Workspace.IDocument document)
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
    /// Walks the project's logical documents and returns true at the first whose kind equals PCB by
    /// ordinal comparison. A null project or one with no documents gives false.
    /// </summary>
    private bool ProjectHasPcbDoc(RT_Workspace.IProject project)
    {
      if (project is null)
        return false;

      var docsCnt = project.DM_LogicalDocumentCount();
      for (int docIter = 0; docIter < docsCnt; docIter++)
      {
        var doc = project.DM_LogicalDocuments(docIter);
        if (doc.DM_DocumentKind() == "PCB")
          return true;
      }
      return false;
    }

    /// <summary>
    /// Advances the measurement units to the next entry of the ChangeMeasurementUnits state,
    /// wrapping to the first. The state's names list gives the count, and its activated list holds
    /// one predicate per entry that reports whether that entry is active.
    /// </summary>
    private void ToggleMeasurementCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      var state = commandProxy?.GetCommandState("ChangeMeasurementUnits");

      if (state != null)
      {
        var commandCount = ((List<string>)state["names"]).Count;
        var activatedList = ((List<Func<bool>>)state["activated"]);
        // If no predicate returns true, current stays 0 and the next index becomes 1.
        int current = 0;
        for (int i = 0; i < commandCount; i++)
        {
          if (activatedList[i]())
          {
            current = i;
            break;
          }
        }

        // Example with three units where index 2 is active: next is 3, which exceeds 2, so it
        // wraps to 0. With an empty names list, 1 > -1 also gives 0.
        int next = current + 1;
        if (next > commandCount - 1)
        {
          next = 0;
        }

        commandProxy.ExecuteCommand("ChangeMeasurementUnits", next);
      }
    }

    private void ToggleMeasurementCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      // Always enabled. Execution does nothing when no proxy or no state is found.
      enabled = true;
    }

    /// <summary>
    /// Resolves the per-document ICommandProxyManager. The view must be a PDNADocumentEditorView
    /// whose owner is a PDNAServerDocument with a container. Any break in that chain gives null,
    /// which every caller treats as nothing to do or as disabled. NewDocumentInstance gives each
    /// document its own container, so commands reach only the focused document.
    /// </summary>
    private ICommandProxyManager GetCommandProxy(IServerDocumentView documentView)
    {
      return ((documentView as PDNADocumentEditorView)?.OwnerDocument as PDNAServerDocument)?.Container?.Resolve<ICommandProxyManager>();
    }

    private void SwitchMeasurementCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
      // The parameters must carry an Index value that parses as an integer. It is passed on as the
      // units index.
      var id = int.Parse(this.GetParameterValue("Index", argParameters.ToString()));
      var commandProxy = this.GetCommandProxy(argcontext);
      commandProxy?.ExecuteCommand("ChangeMeasurementUnits", id);
    }

    private string GetParameterValue(string paramName, string sourceParams)
    {
      // Splits pipe-separated key=value pairs and takes the first segment that starts with
      // paramName. Example: "Index=2|Caption=x" with Index gives "2".
      var param = sourceParams.Split('|').FirstOrDefault(x => x.StartsWith(paramName));

      if (param == null)
        return null;

      // Only the text between the first and second '=' is returned. A segment without '=' gives
      // null.
      var keyValue = param.Split('=');
      if (keyValue.Length < 2)
        return null;

      return keyValue[1];
    }

    /// <summary>
    /// Fills in one menu entry per units index. The entry is hidden when there is no state, no
    /// parseable Index, or an index past the end of names. Otherwise checked comes from that
    /// entry's activated predicate, enabled comes from the proxy, and the caption is replaced by
    /// the unit name.
    /// </summary>
    private void SwitchMeasurementCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      var state = commandProxy?.GetCommandState("ChangeMeasurementUnits");

      if (state != null)
      {
        int index;
        if (!int.TryParse(this.GetParameterValue("Index", argParameters.ToString()), out index))
        {
          visible = false;
          return;
        }

        var names = ((List<string>)state["names"]);
        if (index >= names.Count)
        {
          visible = false;
          return;
        }

        var activatedList = ((List<Func<bool>>)state["activated"]);
        @checked = index >= names.Count || activatedList[index]();
        enabled = commandProxy.CanExecuteCommand("ChangeMeasurementUnits", index);
        caption.Clear().Append(names[index]);
      }
      else
      {
        visible = false;
      }
    }

    /// <summary>
    /// This command and the state and command handlers after it forward by name to the proxy.
    /// Enabled is false when no proxy is found or the name is not registered there.
    /// </summary>
    private void AutorecognitionTopologyCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      commandProxy?.ExecuteCommand("AutorecognitionTopology", null);
    }

    private void AutorecognitionTopologyCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      enabled = commandProxy?.CanExecuteCommand("AutorecognitionTopology", null) ?? false;
    }

    private void ManageNetsCommandCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      commandProxy?.ExecuteCommand("ManageNets", null);
    }

    private void ManageNetsCommandCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      enabled = commandProxy?.CanExecuteCommand("ManageNets", null) ?? false;
    }

    private void SavePdnAnalyzerDocumentCopyCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      commandProxy?.ExecuteCommand("SaveTemplateCopyToFile", null);
    }

    private void SavePdnAnalyzerDocumentCopyCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      enabled = commandProxy?.CanExecuteCommand("SaveTemplateCopyToFile", null) ?? false;
    }

    private void SaveToFileCommand(IServerDocumentView argcontext, System.Text.StringBuilder argParameters)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      commandProxy?.ExecuteCommand("SaveTemplateToFile", null);
    }

    private void SaveToFileCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      enabled = commandProxy?.CanExecuteCommand("SaveTemplateToFile", null) ?? false;
    }

    private void LoadFromFileCommandState(IServerDocumentView argcontext, System.Text.StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, System.Text.StringBuilder caption, System.Text.StringBuilder imagefile)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      enabled = commandProxy?.CanExecuteCommand("LoadTemplateFromFile", null) ?? false;
    }

    private void LoadFromFileCommand(IServerDocumentView argcontext, System.Text.StringBuilder argparameters)
    {
      var commandProxy = this.GetCommandProxy(argcontext);
      commandProxy?.ExecuteCommand("LoadTemplateFromFile", null);
    }

    #endregion

    #endregion

    /// <summary>
    /// Registers with the base module under its module name and hooks the app domain's unhandled
    /// exception event, so any crash is reported to the client as text.
    /// </summary>
    public PDNAnalyzerServerModule(IClient client)
        : base(client, "PDNAnalyzerKeysight")
    {
      this.Client = client;
      AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
    }

    public IClient Client { get; }

    /// <summary>
    /// Creates analyzer documents. The file must exist, otherwise an error box is shown and null is
    /// returned. A kind other than PDNAKeysight throws before the try block, so that exception
    /// reaches the caller.
    /// </summary>
    protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
    {
      if (!File.Exists(argFileName))
      {
        MessageBox.ShowError(Resources.ErrorFileNotExists, Resources.ErrorDialogTitle);
        return null;
      }

      ServerDocument mainDocument;
      if (argKind == "PDNAKeysight")
      {
        mainDocument = new ServerDocument(this, argKind, argFileName);
      }
      else
      {
        throw new InvalidOperationException(Resources.UnknownDocumentKindException + " " + argKind);
      }

      try
      {
        // Builds a fresh container from the document's own service providers and attaches it
        // before Initialize runs.
        var container = ContainerBuilderService.Build(mainDocument.GetServices());
        mainDocument.InitContainer(container);
        mainDocument.Initialize();

        // Adds the document's file to the project that owns its PCB, when there is one.
        var project = mainDocument?.PcbDocumentParentProject();
        project?.DM_AddSourceDocument(mainDocument.GetFileName());
      }
      catch (Exception ex)
      {
        // Any failure in container setup or initialization is shown to the user, and returning
        // null discards the document.
        MessageBox.ShowError(ex.Message, Resources.ErrorDialogTitle);
        return null;
      }

      return mainDocument;
    }

    protected override IServerDocumentView CreateServerDocViewImpl(string argName, IServerDocument argDocument)
    {
      // The view name argument is ignored; the document's violation panel view is always returned.
      return argDocument.GetViewByName("PDNAKeysightViolationPanelView");
    }

    protected override void ReceiveNotificationImpl(INotification notification)
    {
      // Lets the base module handle the notification first. Only typed notifications of the
      // document type go on to the switch below.
      base.ReceiveNotificationImpl(notification);
      var msgId = notification.GetCode();
      if ((notification as ITypedNotification)?.GetNotificationType() != "melnotro.dxp.document")
      {
        return;
      }

      switch (msgId)
      {
        // Panel shown: the first activation only records the board state. Later ones report
        // outdated data only when the PCB needs resynchronizing.
        case DocumentPanelShowNotification:
          if (((ITypedNotification)notification).GetNotificationData() is IDataForDocumentNotification data &&
              data.GetServerDocument() is PDNAServerDocument document)
          {
            if (!document.ActivatedAtLeastOnce)
            {
              document.ActivatedAtLeastOnce = true;
              document.UpdateBoardStateId();
            }
            else
            {
              if (!document.IsSynchronizationWithPcbNeeded())
              {
                break;
              }

              document.OutdatedDataNotify();
            }
          }

          break;
        case DocumentRenameNotification:
          // Rename: each analyzer document on the renamed document's board takes its file name and
          // display name from its data model. Null means the renamed document has no board.
          var renameNotify = GetChildPdnaDocuments(notification);
          if (renameNotify == null)
          {
            break;
          }

          foreach (var child in renameNotify)
          {
            child.SetFileName(child.PDNADocument.DocumentFileName);
            child.SetDisplayName(child.PDNADocument.DocumentName);
          }

          break;
        // Close has three cases: an analyzer document, a PCB document, and any other kind, which
        // is ignored.
        case DocumentCloseNotification:
          {
            var closedDocument = (((ITypedNotification)notification).GetNotificationData() as IDataForDocumentNotification)?.GetServerDocument();
            if (closedDocument != null && string.Equals(closedDocument.GetKind(), "PDNAKeysight", StringComparison.InvariantCultureIgnoreCase))
            {
              var pcbDocument = DxpHelper.GetDocumentByPath((closedDocument as PDNAServerDocument)?.PcbFileName);
              if (pcbDocument != null)
              {
                var pdnaView = pcbDocument.GetViewByName("PDNAKeysightViolationPanelView");
                var docRelatedToView = GetChildPdnaDocuments(pcbDocument).ToList();
                // The PCB's violation panel is cleared only when the closing analyzer document is
                // the only one on that board. Otherwise the panel is left as it is.
                if (pdnaView != null && docRelatedToView.Count == 1 && (object)docRelatedToView[0] == closedDocument)
                  if (pdnaView is PdnaServerDocumentPanelView pdnaServerView)
                  {
                    pdnaServerView.ClearViewSource();
                  }
              }

              break;
            }
            else if (closedDocument != null && !string.Equals(closedDocument.GetKind(), "PCB", StringComparison.InvariantCultureIgnoreCase))
            {
              break;
            }

            // A closing PCB closes every analyzer document on its board.
            var childDocuments = GetChildPdnaDocuments(notification);
            if (childDocuments == null)
            {
              break;
            }

            foreach (var child in childDocuments)
            {
              try
              {
                Client.CloseDocument(child);
              }
              finally
              {
                // The finally block runs even if closing throws. A child whose file is not on disk
                // is removed from its project, undoing the addition made in NewDocumentInstance.
                if (!File.Exists(child.GetFileName()))
                {
                  var project = child?.PcbDocumentParentProject();
                  project?.DM_RemoveSourceDocument(child.GetFileName());
                }
              }
            }
          }

          break;
      }
    }

    /// <summary>
    /// Collects the open analyzer documents whose board ID equals that of the given document's
    /// board. Returns null when the document has no board and an empty list when none match, so
    /// callers test for null separately.
    /// </summary>
    internal IEnumerable<PDNAServerDocument> GetChildPdnaDocuments(IServerDocument document)
    {
      var pcbBoard = DxpHelper.GetBoardFromDocument(document);
      if (pcbBoard == null)
      {
        return null;
      }

      var result = new List<PDNAServerDocument>();
      for (var i = 0; i < this.DocumentCount; ++i)
      {
        if (this.GetDocuments(i) is PDNAServerDocument child &&
            child.PcbBoard?.GetState_BoardID() == pcbBoard.GetState_BoardID())
        {
          result.Add(child);
        }
      }

      return result;
    }

    private IEnumerable<PDNAServerDocument> GetChildPdnaDocuments(INotification notification)
    {
      // Takes the server document out of the notification's document data. When there is none,
      // null is passed on.
      var document = (((ITypedNotification)notification).GetNotificationData() as IDataForDocumentNotification)?.GetServerDocument();
      return GetChildPdnaDocuments(document);
    }

    private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      Client.HandleException(e.ExceptionObject.ToString());
    }

    /// <summary>
    /// Disposes the analyzer document before the base module destroys it.
    /// </summary>
    public override void DestroyDocumentImpl(IServerDocument argDocument)
    {
      var pdnaAnalyzerDocument = argDocument as PDNAServerDocument;
      pdnaAnalyzerDocument?.Dispose();
      (argDocument as IDisposable)?.Dispose();
      base.DestroyDocumentImpl(argDocument);
    }
  }
}
