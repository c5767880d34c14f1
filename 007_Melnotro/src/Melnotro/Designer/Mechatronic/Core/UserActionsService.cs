/*
 * Connects a host CAD application to a server repository. Designs are pulled down, compared with
 * the local board and applied, and local designs are pushed back up. Test-file and auto-test runs
 * drive the same pull and push paths without user dialogs. Initialize must run first: it stores
 * the configuration and resolves the host-specific board, multiboard, connection and project
 * services that almost every other member uses. A pull takes the last good revision of the
 * opposite domain, downloads it to a temp file and imports it, detects changes against the current
 * or an empty design, and applies them through the board or multiboard service. A push collects
 * designs recursively, validates and exports each one, then uploads it. Most operations run inside
 * a progress dialog, with document notifications suspended while they run, and log to the shared
 * error handling service, whose log is cleared at the start and shown at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Analitycs;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Repository;
using Melnotro.Designer.Mechatronic.Contracts.Server;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.UI;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Core.Interfaces;
using Melnotro.Designer.Mechatronic.Core.Utils;
using Melnotro.Designer.Mechatronic.Properties;
using Melnotro.Mechatronic.Remoting;
using Melnotro.Sdk.DxpAppServer;
using Newtonsoft.Json;

#nullable disable
namespace Melnotro.Designer.Mechatronic.Core
{
  /// <summary>
  /// Exported to MEF composition under IUserActionsService; the [Import] fields are filled by the
  /// container, while the remaining service fields stay null until Initialize assigns them.
  /// </summary>
  [Export(typeof (IUserActionsService))]
  public class UserActionsService : IUserActionsService
  {
    [Import]
    private IApplicationSpecificServiceFactory applicationSpecificServiceFactory;
    [Import]
    protected IUiService uiService;
    [Import]
    protected IRepositoryService repositoryService;
    [Import]
    protected IDesignChangeDetectionService designChangeDetectionService;
    [Import]
    protected IDesignExportService designExportService;
    [Import]
    protected IDesignImportService designImportService;
    [Import]
    protected IDocumentService documentService;
    [Import]
    protected IMeasurementUnitsService measurementUnitsService;
    [Import]
    protected IChangeIndicationService changeIndicationService;
    [Import]
    protected IErrorHandlingService errorHandlingService;
    /// <summary>
    /// This imported connection service is used only to reconnect to a workspace and to read the
    /// workspace URL when saving a data model; other connection work goes through
    /// serverConnectionService, which Initialize resolves per host application.
    /// </summary>
    [Import]
    protected IServerConnectionService connectionService;
    /// <summary>
    /// Optional import: the field may stay null, so every use goes through a null-conditional call,
    /// and a missing service counts as auto-test mode being off.
    /// </summary>
    [Import(AllowDefault = true)]
    private IAutoTestCommunicationService autoTestService;
    [Import]
    protected IServerSettingsService serverSettingsService;
    [Import]
    protected IAnalyticsService analyticsService;
    [Import]
    protected ISettingsService settingsService;
    [Import]
    private IHostingEnvironmentService hostingEnvironmentService;
    [Import]
    private INotificationService notificationService;
    /// <summary>
    /// Optional import; it is only used to open the settings UI when a pull is refused for having
    /// too many components, and a null value just skips that.
    /// </summary>
    [Import(AllowDefault = true)]
    private ISettingsUiService settingsUiService;
    [Import]
    private IMbaObjectsFactory multiboardObjectsFactory;
    /// <summary>
    /// Resolved in Initialize with the factory flag set to true, unlike the other host-specific
    /// services, and some callers check it for null before use.
    /// </summary>
    private IMultiboardDesignService multiboardDesignService;
    private CollaborationUiConfiguration configuration;
    /// <summary>
    /// Host-specific board service from Initialize; it reads the local design, applies detected
    /// changes, and supplies the safe-pull component threshold.
    /// </summary>
    protected IBoardDesignService boardDesignService;
    protected IProjectService projectService;
    protected IServerConnectionService serverConnectionService;
    private TaskScheduler mainThreadTaskScheduler;
    /// <summary>
    /// Synchronization context created on the thread that calls Initialize; auto-test runs and
    /// RunCommandInUIThread marshal their work back onto that thread through it.
    /// </summary>
    private DispatcherSynchronizationContext uiContext;

    /// <summary>
    /// Closes the auto-test channel, passing false, when the object is finalized, so an open
    /// channel does not outlive the service.
    /// </summary>
    ~UserActionsService()
    {
      this.autoTestService?.CloseChannel(false);
      this.autoTestService = null;
    }

    /// <summary>
    /// Stays null until Initialize runs, so domain and host lookups made before that fail.
    /// </summary>
    public CollaborationUiConfiguration Configuration
    {
      get => this.configuration;
    }

    /// <summary>
    /// Pulls read revisions from this domain; an ECAD configuration reads MCAD revisions and an
    /// MCAD configuration reads ECAD revisions.
    /// </summary>
    public RepositoryDomain OppositeDomain
    {
      get => this.GetOppositeDomain(this.Configuration.RepositoryDomain);
    }

    /// <summary>
    /// Returns the parsed value or the default, for example "3" gives 3 while "all" or " " gives
    /// the default passed in; ApplyChangesFromTestFiles uses -1 as that default.
    /// </summary>
    private static int StrToIntDef(string s, int def) => int.TryParse(s, out int _) ? int.Parse(s) : def;

    private RepositoryDomain GetOppositeDomain(RepositoryDomain domain)
    {
      // Mcad maps to Ecad, and every other domain value maps to Mcad.
      return domain != RepositoryDomain.Mcad ? RepositoryDomain.Mcad : RepositoryDomain.Ecad;
    }

    private string GetDomainDisplayName(RepositoryDomain domain)
    {
      // Used to build the "no design on the other side" messages; every domain other than Mcad
      // shows as "ECAD".
      return domain != RepositoryDomain.Mcad ? "ECAD" : "MCAD";
    }

    /// <summary>
    /// Asks the repository for the last good revision of the given domain in the environment's
    /// project; issue lists, the second revision and the HTTP status are dropped, so callers only
    /// see null when nothing usable exists.
    /// </summary>
    protected DesignRevisionData GetLatestDesignRevision(
      RepositoryDomain domain,
      ServerEnvironment environment)
    {
      List<Contracts.Issues.IssueDescriptor> issues;
      return this.repositoryService.GetLastGoodRevision(environment.Connection, environment.Project.ID, new RepositoryDomain?(domain), out issues, out DesignRevisionData _, out HttpStatusCode _);
    }

    /// <summary>
    /// Throws InformationMessageException so the surrounding exception handling shows the message
    /// instead of continuing the pull with an unsupported server.
    /// </summary>
    private void CheckVaultCollaborationSupport(ServerConnectionData connection)
    {
      if (!this.serverConnectionService.DoesVaultSupportsCollaboration(connection))
        throw new InformationMessageException("The Vault you are connected to does not support SOLIDWORKS PCB Connector features. Please connect to a newer version of the Vault.");
    }

    /// <summary>
    /// Downloads a revision's design file and imports it. When T is IDesignData it uses the board
    /// importer with the settings cache, and for any other T it uses the multiboard importer, with
    /// the result cast to T. A WebException is logged and yields default(T), which is null for the
    /// interface types used here, so callers must check. Any other exception still propagates, and
    /// in every case the temp file is deleted afterwards.
    /// </summary>
    protected T PullDesignData<T>(
      DesignRevisionData revision,
      ServerConnectionData serverConnection,
      ServerSettingsLazyCache serverSettingsCache)
    {
      // GetTempFileName creates an empty file on disk; DownloadFile overwrites it and the finally
      // block removes it on every path.
      string tempFileName = Path.GetTempFileName();
      try
      {
        DateTime now = DateTime.Now;
        using (WebClient webClient = new WebClient())
        {
          // Picks the proxy for the design URL and sends the vault session id as a header so the
          // server accepts the download for this connection.
          webClient.Proxy = ClientUtils.GetClientWebProxy(revision.DesignUrl);
          webClient.Headers.Add("SessionID", serverConnection.VaultSessionID);
          // The user agent carries the product information string, or null when the error handling
          // service is absent.
          webClient.Headers[HttpRequestHeader.UserAgent] = this.errorHandlingService?.ProductInformation;
          webClient.DownloadFile(revision.DesignUrl, tempFileName);
        }
        if (this.analyticsService.IsEnabled)
        {
          // Size in KiB and rate in KiB per second, e.g. a 512 KiB file in 2 s gives sizeKiB = 512
          // and rateKiBPerSecond = 256, which is tracked as Big because it is at least 256 KiB. If the
          // download takes no measurable time, totalSeconds is 0 and the division gives infinity
          // or NaN before the int cast.
          double sizeKiB = (double) new System.IO.FileInfo(tempFileName).Length / 1024.0;
          double totalSeconds = (DateTime.Now - now).TotalSeconds;
          int rateKiBPerSecond = (int) Math.Round(sizeKiB / totalSeconds);
          if (sizeKiB < 256.0)
            this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.XmlDownload.Small" : "CoDesigner.ECAD.Pull.XmlDownload.Small", (long) rateKiBPerSecond);
          else
            this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.XmlDownload.Big" : "CoDesigner.ECAD.Pull.XmlDownload.Big", (long) rateKiBPerSecond);
          // 102400 KiB is 100 MiB, so only downloads above that size raise the big-download alert,
          // for example a 150 MiB file.
          if (sizeKiB > 102400.0)
            this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Alert.Pull.Download.Big" : "CoDesigner.MCAD.Alert.Pull.Download.Big");
          // Downloads are measured against the same long-duration threshold that the
          // Values.LongUpload constant defines.
          if (totalSeconds > (double) Melnotro.Designer.Mechatronic.Contracts.Analitycs.Values.LongUpload.TotalSeconds)
            this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Alert.Pull.Download.Long" : "CoDesigner.MCAD.Alert.Pull.Download.Long");
          // The cast to long drops the fraction, so a 2.9 second download is tracked as 2.
          this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.Download.Time" : "CoDesigner.ECAD.Pull.Download.Time", (long) totalSeconds);
        }
        // The file is read only after the WebClient has been disposed, and the using block closes
        // the stream before the finally block tries to delete the file.
        using (FileStream sourceStream = new FileStream(tempFileName, FileMode.Open, FileAccess.Read))
          return typeof (T) == typeof (IDesignData) ? (T) (object) this.designImportService.ImportDesign((Stream) sourceStream, new DataImportContext(), serverSettingsCache) : (T) (object) this.designImportService.ImportMBADesign((Stream) sourceStream, new DataImportContext());
      }
      catch (WebException ex)
      {
        this.errorHandlingService.Logger.Error<WebException>("Failed to download design data due to " + ex.Message, ex);
        // A failed download becomes null here; board callers turn that into a "no design" message,
        // while the multiboard path passes the null on to change detection.
        return default (T);
      }
      finally
      {
        try
        {
          // Deletion errors are swallowed so a locked temp file cannot replace the method's result
          // or original exception.
          if (File.Exists(tempFileName))
            File.Delete(tempFileName);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Resolves the host-specific settings service on every call and returns its opaque
    /// configuration object; callers only pass that object back into board design service calls.
    /// </summary>
    private object GetApplicationSpecificDesignDataConfiguration(
      HostingApplicationType hostApplication,
      ProjectData project,
      bool localFilesTestMode = false,
      IDesignData currentDesign = null)
    {
      return this.applicationSpecificServiceFactory.GetService<ISettingsService>(hostApplication, false).ApplicationSpecificDesignDataConfiguration(project, localFilesTestMode, currentDesign);
    }

    /// <summary>
    /// Creates the UI synchronization context first, on the calling thread, so RunCommandInUIThread
    /// works even when auto-test is off; the message handler is wired only when the auto-test
    /// service exists and is enabled.
    /// </summary>
    private void InitAutoTestClient()
    {
      this.uiContext = new DispatcherSynchronizationContext();
      // A null service makes the left side null, which ?? turns into true, so a missing service
      // returns early just like a disabled one.
      if (!this.autoTestService?.IsEnabled() ?? true)
        return;
      // Each remote message is handled on a thread-pool task so the handler returns at once;
      // ProcessATMessage then blocks that task while RunProject waits for the UI thread.
      this.autoTestService.AsClient().OnRemoteMessage += (AutoTestCommonMessageEventHandler) ((sender, e) => Task.Run((Action) (() => this.ProcessATMessage(e))));
    }

    /// <summary>
    /// Handles one auto-test request whose first item is a JSON AT_TestRequest. For every dataset
    /// and project it prepares the folder of the request's assembly path, publishes the workspace
    /// and project as client parameters, and runs RunProject. If the client disconnects it stops
    /// the remaining projects of that dataset. When QuitOnComplete is set it closes the channel and
    /// ends the process.
    /// </summary>
    private void ProcessATMessage(AutoTestCommonMessageEventArgs e)
    {
      // Messages with no items are ignored, and so is JSON that deserializes to null.
      if (e.Items.Count < 1)
        return;
      AT_TestRequest atTestRequest = JsonConvert.DeserializeObject<AT_TestRequest>(e.Items[0]);
      if (atTestRequest == null)
        return;
      this.autoTestService.AsClient().SetParameter("PROJPATH:", atTestRequest.Assembly);
      string directoryName = Path.GetDirectoryName(atTestRequest.Assembly);
      foreach (AT_Dataset dataset in atTestRequest.Datasets)
      {
        this.autoTestService.AsClient().SetParameter("WS:", dataset.WS);
        foreach (string project in dataset.Projects)
        {
          try
          {
            // Before each project the folder holding the assembly is emptied of files and of
            // subfolders whose names end in "-EDM", case-insensitively, or it is created when
            // missing. Any file system error is swallowed so the run still proceeds.
            if (Directory.Exists(directoryName))
            {
              DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
              foreach (FileSystemInfo file in directoryInfo.GetFiles())
                file.Delete();
              foreach (DirectoryInfo directory in directoryInfo.GetDirectories())
              {
                if (directory.Name.EndsWith("-EDM", StringComparison.InvariantCultureIgnoreCase))
                  directory.Delete(true);
              }
            }
            else
              Directory.CreateDirectory(directoryName);
          }
          catch
          {
          }
          this.autoTestService.AsClient().SetParameter("PROJECT:", project);
          this.RunProject(e.Id, project, dataset.Name, atTestRequest.Product);
          // The break leaves only the project loop, so later datasets still set their workspace
          // parameter and try their first project.
          if (!this.autoTestService.AsClient().Connected())
            break;
        }
      }
      if (!atTestRequest.QuitOnComplete)
        return;
      // The channel is closed with true before Kill, because Kill ends the process at once without
      // running finalizers or the rest of this method.
      this.autoTestService.CloseChannel(true);
      System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    /// <summary>
    /// Runs one checkout-and-detect cycle on the UI thread for the auto-test client and blocks the
    /// calling worker thread until it finishes. The outcome is sent back as a serialized AT_Result
    /// tagged with the request id. It holds the workspace, product, dataset, project, flattened
    /// changes and any error text. After the wait the thread sleeps 2000 ms before the next
    /// project.
    /// </summary>
    private void RunProject(string id, string projectName, string datasetName, string product)
    {
      // Manual reset, so once set the handle stays signalled for the single WaitOne below.
      EventWaitHandle ev = new EventWaitHandle(false, EventResetMode.ManualReset);
      try
      {
        // Post queues the callback asynchronously and hands ev in as its state argument, which is
        // why the callback casts synchEvent back to EventWaitHandle.
        if (this.uiContext != null)
          this.uiContext.Post((SendOrPostCallback) (synchEvent =>
          {
            try
            {
            AT_Result atResult = new AT_Result();
            atResult.TestID = id;
            atResult.Workspace = this.autoTestService.AsClient().GetWorkspace();
            atResult.Product = product;
            atResult.Dataset = datasetName;
            atResult.Project = projectName;
            atResult.Changes = new AT_ChangeItem[0];
            AT_Result result = atResult;
            string errorText = "";
            UserActionsData actionResult = new UserActionsData();
            try
            {
              // Checks out a single-board project with a full pull (not multiboard, not
              // link-only), then detects incoming changes against what was just checked out.
              if (this.CheckoutLocalProjectFromServer(actionResult, false, false))
              {
                IList<DesignChangeItemsViewModel> designChangesItems = this.DetectIncomingDesignChanges(actionResult);
                // Each change group is flattened into single items.
                result.Changes = designChangesItems.SelectMany<DesignChangeItemsViewModel, DesignChangeItem>(x => x.Changes).Select<DesignChangeItem, AT_ChangeItem>((Func<DesignChangeItem, AT_ChangeItem>) (ch => new AT_ChangeItem()
                {
                  ComponentId = ch.ComponentId,
                  ObjectDesignator = ch.ObjectDesignator,
                  VariantName = ch.VariantName,
                  AssociatedComponentDesignator = ch.AssociatedComponentDesignator,
                  ComponentTypeId = ch.ComponentTypeId,
                  BoardOutlineChangeDetails = ch.BoardOutlineChangeDetails,
                  HRID = ch.HRID,
                  BoardComponentType = ch.BoardComponentType,
                  ChangeType = ch.ChangeType,
                  ObjectTypeString = ch.ObjectTypeString
                })).ToArray<AT_ChangeItem>();
                // The project is closed after its changes are recorded, so the next project in the
                // request starts from no open document.
                this.projectService.CloseCurrentProject();
              }
              else
                errorText += "Could not find/checkout the project.";
            }
            catch (Exception ex)
            {
              errorText += ex.Message;
            }
            // Keeps only non-blank entries, for example an empty errorText with a detail report of
            // "x" yields just ["x"], and both blank yields an empty array.
            result.Errors = new List<string>()
            {
              errorText,
              this.errorHandlingService.CreateDetailReport()
            }.Where<string>(s => s.Trim().Length > 0).ToArray<string>();
            // The result goes back as a single JSON string, keyed by the same id the request
            // arrived with.
            this.autoTestService.AsClient().SendMessage(id, new string[1]
            {
              JsonConvert.SerializeObject((object) result)
            });
            // Pumps pending Windows messages on the UI thread before the waiting worker is
            // released.
            Application.DoEvents();
            }
            finally
            {
              ((EventWaitHandle) synchEvent).Set();
            }
          }), (object) ev);
        else
          Task.Factory.StartNew((Action) (() => { })).ContinueWith((Action<Task>) (a =>
          {
            try
            {
            AT_Result atResult = new AT_Result();
            atResult.TestID = id;
            atResult.Workspace = this.autoTestService.AsClient().GetWorkspace();
            atResult.Product = product;
            atResult.Dataset = datasetName;
            atResult.Project = projectName;
            atResult.Changes = new AT_ChangeItem[0];
            AT_Result result = atResult;
            string errorText = "";
            UserActionsData actionResult = new UserActionsData();
            try
            {
              if (this.CheckoutLocalProjectFromServer(actionResult, false, false))
              {
                IList<DesignChangeItemsViewModel> designChangesItems = this.DetectIncomingDesignChanges(actionResult);
                result.Changes = designChangesItems.SelectMany<DesignChangeItemsViewModel, DesignChangeItem>(x => x.Changes).Select<DesignChangeItem, AT_ChangeItem>((Func<DesignChangeItem, AT_ChangeItem>) (ch => new AT_ChangeItem()
                {
                  ComponentId = ch.ComponentId,
                  ObjectDesignator = ch.ObjectDesignator,
                  VariantName = ch.VariantName,
                  AssociatedComponentDesignator = ch.AssociatedComponentDesignator,
                  ComponentTypeId = ch.ComponentTypeId,
                  BoardOutlineChangeDetails = ch.BoardOutlineChangeDetails,
                  HRID = ch.HRID,
                  BoardComponentType = ch.BoardComponentType,
                  ChangeType = ch.ChangeType,
                  ObjectTypeString = ch.ObjectTypeString
                })).ToArray<AT_ChangeItem>();
                this.projectService.CloseCurrentProject();
              }
              else
                errorText += "Could not find/checkout the project.";
            }
            catch (Exception ex)
            {
              errorText += ex.Message;
            }
            result.Errors = new List<string>()
            {
              errorText,
              this.errorHandlingService.CreateDetailReport()
            }.Where<string>(s => s.Trim().Length > 0).ToArray<string>();
            this.autoTestService.AsClient().SendMessage(id, new string[1]
            {
              JsonConvert.SerializeObject((object) result)
            });
            Application.DoEvents();
            }
            finally
            {
              ((EventWaitHandle) ev).Set();
            }
          }), this.mainThreadTaskScheduler);
      }
      catch
      {
        ev.Set();
      }
      finally
      {
        // This waits with no timeout. Both callbacks set the handle in a finally block, and the
        // catch above sets it when posting throws, so the wait returns on every path.
        ev.WaitOne();
      }
      // A fixed 2 second pause separates consecutive projects after each result has been sent.
      Thread.Sleep(2000);
    }

    /// <summary>
    /// Must be called once before any other member: it stores the configuration, resolves the
    /// board, multiboard, connection and project services for its host application, and sets up the
    /// auto-test client and UI context.
    /// </summary>
    public void Initialize(CollaborationUiConfiguration configurationArg)
    {
      this.configuration = configurationArg;
      this.boardDesignService = this.applicationSpecificServiceFactory.GetService<IBoardDesignService>(this.configuration.HostApplication, false);
      this.multiboardDesignService = this.applicationSpecificServiceFactory.GetService<IMultiboardDesignService>(this.configuration.HostApplication, true);
      this.serverConnectionService = this.applicationSpecificServiceFactory.GetService<IServerConnectionService>(this.configuration.HostApplication, false);
      this.projectService = this.applicationSpecificServiceFactory.GetService<IProjectService>(this.configuration.HostApplication, false);
      this.InitAutoTestClient();
    }

    /// <summary>
    /// Returns null when no project is open or the connection check yields no connection. Otherwise
    /// it writes the workspace URL into the current project's RepositoryID and pairs the connection
    /// with that project.
    /// </summary>
    public ServerEnvironment GetServerEnvironment(
      bool allowCreateNewProject = false,
      bool dontRequireProject = false,
      bool raiseOnCancel = false)
    {
      if (this.projectService.CurrentProject == null)
        return null;
      ServerConnectionData connection = this.serverConnectionService.CheckConnectionStatus(raiseOnCancel, false);
      if (connection == null)
        return null;
      if (this.projectService.CurrentProject != null)
        this.projectService.CurrentProject.RepositoryID = connection.GetWorkspaceUrl();
      return new ServerEnvironment()
      {
        Connection = connection,
        Project = this.projectService.CurrentProject
      };
    }

    /// <summary>
    /// Uses the given project, or the current one when null. It also stamps RepositoryID with the
    /// workspace URL, so the passed-in object is modified.
    /// </summary>
    public ServerEnvironment GetServerEnvironment(ProjectData project)
    {
      ProjectData chosenProject = project ?? this.projectService.CurrentProject;
      if (chosenProject == null)
        return null;
      ServerConnectionData connection = this.serverConnectionService.CheckConnectionStatus(false, false);
      if (connection == null)
        return null;
      chosenProject.RepositoryID = connection.GetWorkspaceUrl();
      return new ServerEnvironment()
      {
        Connection = connection,
        Project = chosenProject
      };
    }

    /// <summary>
    /// Finds the project whose ID equals the GUID ignoring case, so "ABC" matches "abc". It stamps
    /// the workspace URL and, when variantId is non-empty, overrides the selected variant. It then
    /// runs the board checkout with isSubAssembly true. The output path is set only on success and
    /// stays null on every failure.
    /// </summary>
    public bool CheckoutPcbByManagedProjectGuid(
      string managedProjectGuid,
      ProjectData[] availableProjects,
      UiProgressData progressData,
      string variantId,
      out string projectFullPath)
    {
      projectFullPath = null;
      ProjectData selectedProject = availableProjects.FirstOrDefault<ProjectData>(prj => prj.ID.Equals(managedProjectGuid, StringComparison.OrdinalIgnoreCase));
      if (selectedProject == null)
        return false;
      ServerConnectionData connection = this.serverConnectionService.CheckConnectionStatus(false, false);
      if (connection == null)
        return false;
      selectedProject.RepositoryID = connection.GetWorkspaceUrl();
      if (!string.IsNullOrEmpty(variantId))
        selectedProject.SelectedVariantId = variantId;
      UserActionsData actionResult = new UserActionsData();
      if (!this.CheckoutLocalPcbProjectFromServer(selectedProject, connection, actionResult, progressData, true))
        return false;
      projectFullPath = selectedProject.ProjectFullPath;
      return true;
    }

    /// <summary>
    /// Same checkout, with the project's stored variant left unchanged.
    /// </summary>
    public bool CheckoutPcbByManagedProjectGuid(
      string managedProjectGuid,
      ProjectData[] availableProjects,
      UiProgressData progressData,
      out string projectFullPath)
    {
      return this.CheckoutPcbByManagedProjectGuid(managedProjectGuid, availableProjects, progressData, (string) null, out projectFullPath);
    }

    /// <summary>
    /// Checks out a server project into the host application and returns true on success. In
    /// auto-test mode the workspace and project are taken by exact name from the auto-test client;
    /// otherwise the user picks the project in a dialog. The multiboard or board checkout then runs
    /// inside a progress dialog with document notifications suspended. Environment is filled only
    /// when the checkout succeeds.
    /// </summary>
    public bool CheckoutLocalProjectFromServer(
      UserActionsData actionsData,
      bool isMultiboard,
      bool linkOnly)
    {
      bool enabled = this.autoTestService?.IsEnabled() ?? false;
      // Cleared first so that every early false return leaves callers with no stale environment.
      actionsData.Environment = null;
      ServerConnectionData serverConnectionData = this.serverConnectionService.CheckConnectionStatus(false, false);
      if (serverConnectionData == null)
        return false;
      ProjectData project = null;
      if (enabled)
      {
        // Finds the position of the workspace whose name exactly equals the auto-test workspace;
        // -1 means no match, and the checkout returns false.
        int workspaceIndex = serverConnectionData.Workspaces.Select<IWorkspaceDefinition, string>(ws => ws.Name).ToList<string>().FindIndex((Predicate<string>) (x => x.Equals(this.autoTestService.AsClient().GetWorkspace())));
        if (workspaceIndex < 0)
          return false;
        this.connectionService.ReconnectToWorkspace(workspaceIndex, (UiProgressData) null);
        // In auto-test mode the first project whose name exactly matches the auto-test project is
        // chosen, and null ends the checkout.
        project = this.projectService.GetAvailableProjects(serverConnectionData, (UiProgressData) null).Where<ProjectData>(prj => prj.Name.Equals(this.autoTestService.AsClient().GetProject())).FirstOrDefault<ProjectData>();
      }
      else
        project = this.projectService.SelectProjectUi(serverConnectionData, (ProjectData[]) null, false, isMultiboard);
      if (project == null)
        return false;
      project.RepositoryID = serverConnectionData.GetWorkspaceUrl();
      UiProgressData uiProgressData = new UiProgressData();
      // The log is cleared so the warnings shown after the dialog come only from this checkout.
      this.errorHandlingService.ClearLog();
      bool result = false;
      // A second status check, with its first argument true, supplies the connection used for the
      // checkout and stored in the returned environment.
      ServerConnectionData connection = this.serverConnectionService.CheckConnectionStatus(true, false);
      this.errorHandlingService.Logger.Info($"Checking out project {project.Name} ({project.ID})");
      ProgressVM dialogPart = new ProgressVM(uiProgressData)
      {
        OperationDescription = LocalizedStrings.CreatingPcbAssembly,
        OperationAction = (Action) (() =>
        {
          this.documentService.DocumentNotificationsSuspended = true;
          // result is assigned only when the checkout lambda returns normally, so an exception
          // stopped by the barrier leaves it false.
          this.uiService.ExceptionBarrier((Action) (() => result = this.IsMbaProject(project) ? this.CheckoutLocalMbaProjectFromServer(project, connection, actionsData, uiProgressData, linkOnly) : this.CheckoutLocalPcbProjectFromServer(project, connection, actionsData, uiProgressData)));
        })
      };
      this.uiService.ShowProgress((object) dialogPart, false);
      this.documentService.DocumentNotificationsSuspended = false;
      // Warnings and errors are shown but kept in the log (false), then messages are pumped so the
      // error UI appears before the view update.
      if (this.errorHandlingService.WarningsAndErrors.Any<LogEntry>())
      {
        this.ShowCurrentErrors(false);
        Application.DoEvents();
      }
      // The view is refreshed whether or not the checkout succeeded.
      this.documentService.UpdateView(project);
      actionsData.Environment = !result ? (ServerEnvironment) null : new ServerEnvironment()
      {
        Connection = connection,
        Project = project
      };
      return result;
    }

    /// <summary>
    /// Board checkout from the server. It pulls the last good revision of the opposite domain,
    /// chooses a variant, guards the component count and maps and checks out the project locally.
    /// It then detects changes against an empty board, so every incoming object shows up as a
    /// change to apply. Those changes are applied, and a change-application record is posted to the
    /// server in the background. It returns false on refusal or cancel, and throws on missing data
    /// outside auto-test mode.
    /// </summary>
    private bool CheckoutLocalPcbProjectFromServer(
      ProjectData project,
      ServerConnectionData connection,
      UserActionsData actionResult,
      UiProgressData uiProgressData,
      bool isSubAssembly = false)
    {
      // The progress bar is reset to five steps for this operation.
      uiProgressData.StartNewProgress(LocalizedStrings.Pulling, 5);
      ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
      List<Contracts.Issues.IssueDescriptor> issues;
      uiProgressData.Update(LocalizedStrings.PullingRevisionFromServer, true, -1);
      DesignRevisionData latestRevision;
      // Outside auto-test mode a missing revision throws InformationMessageException; in auto-test
      // mode it is logged as an error and the method returns false, so the test run can report it.
      if ((latestRevision = this.repositoryService.GetLastGoodRevision(connection, project.ID, new RepositoryDomain?(this.OppositeDomain), out issues, out DesignRevisionData _, out HttpStatusCode _)) == null)
      {
        string message = string.Format(LocalizedStrings.NoDesign0Side, (object) this.GetDomainDisplayName(this.OppositeDomain));
        if (this.autoTestService?.IsEnabled() ?? false)
        {
          this.errorHandlingService.LogError(message, (Exception) null, LogEntry.LogType.Undefined, LogEntry.Status.Error);
          return false;
        }
        throw new InformationMessageException(message);
      }
      uiProgressData.Update(LocalizedStrings.CheckoutProjectToLocal, true, -1);
      // The project's acknowledgement time becomes the pulled revision's timestamp.
      project.LastChangeNotificationAcknowledgement = latestRevision.Timestamp;
      uiProgressData.Update(LocalizedStrings.PullingDesignFromServer, true, -1);
      IDesignData latestDesignFromRepo = this.PullDesignData<IDesignData>(latestRevision, connection, cache);
      // Null here means the download failed with a WebException inside PullDesignData.
      if (latestDesignFromRepo == null)
        throw new InformationMessageException(string.Format(LocalizedStrings.NoDesign0Side, (object) this.GetDomainDisplayName(this.OppositeDomain)));
      if (!(this.autoTestService?.IsEnabled() ?? false))
      {
        this.analyticsService.TrackEvent("MelmedexCollaboration.Pull");
        if (cache.EnableComponentsRecognition)
          this.analyticsService.TrackEvent("MelmedexCollaboration.Pull.ComponentPlacement");
        if (MultiRegionUtilities.IsMultiRegion(latestDesignFromRepo))
          this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "MelmedexCollaboration.MCAD.Pull.RigidFlex" : "MelmedexCollaboration.ECAD.Pull.RigidFlex");
      }
      // An empty board with no component types, holes, cutouts or areas serves as the baseline for
      // detection and becomes actionResult.CurrentDesign.
      IDesignData designData = new BoardDesignData((IEnumerable<BoardComponentType>) new List<BoardComponentType>(), (IEnumerable<BoardHole>) new List<BoardHole>(), (IEnumerable<BoardCutout>) new List<BoardCutout>(), (IEnumerable<BoardArea>) new List<BoardArea>(), this.configuration.BoardDataCaseSensitive, this.errorHandlingService);
      object currentApplicationSpecificConfig = this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, project);
      IndicationContext currentIndicationBoardContext = new IndicationContext()
      {
        CurrentDesignData = (object) null,
        NewDesignData = (object) latestDesignFromRepo,
        Project = project
      };
      BoardVariant selectedVariant = null;
      BoardVariants variants = latestDesignFromRepo.Variants;
      // Variant selection happens only when the incoming design has at least one variant;
      // otherwise selectedVariant stays null and the detection context gets empty strings.
      if ((variants?.Variants?.Any<BoardVariant>()).GetValueOrDefault())
      {
        // For a legacy collection the variant is matched by its description against the design's
        // variant name, with no dialog.
        if (latestDesignFromRepo.Variants.IsLegacyVariantsCollection)
          selectedVariant = latestDesignFromRepo.Variants.Variants.FirstOrDefault<BoardVariant>(variant => variant.Description == latestDesignFromRepo.DesignVariantName);
        else if (project.SelectedVariantId == "000000000000000000000000000000000")
        {
          selectedVariant = null;
          project.SelectedVariantId = (string) null;
          project.SelectedVariantName = (string) null;
        }
        else
        {
          // A stored id is looked up first. The dialog appears only when that finds nothing, and
          // cancelling it ends the checkout before any local change is made.
          if (!string.IsNullOrEmpty(project.SelectedVariantId))
            selectedVariant = latestDesignFromRepo.Variants.Variants.FirstOrDefault<BoardVariant>(variant => variant.UniqueId == project.SelectedVariantId);
          if (selectedVariant == null && !this.uiService.ShowSelectVariantDialog(latestDesignFromRepo.Variants, latestDesignFromRepo.DesignVariantId, out selectedVariant, false))
            return false;
        }
        // When variants exist but none was chosen, a variant described as NoVariationsVariant with
        // an empty UniqueId is used for detection.
        if (selectedVariant == null)
          selectedVariant = new BoardVariant()
          {
            Description = LocalizedStrings.NoVariationsVariant
          };
      }
      // The component-count guard and local mapping run before CheckoutProject, so refusing either
      // leaves the local project unchanged.
      if (!this.CheckSafePullComponentsAmount((IDesignData) latestDesignFromRepo))
        return false;
      if (!this.projectService.ResolveOneProjectLocalMap(project))
        return false;
      this.projectService.CheckoutProject(project);
      uiProgressData.Update(LocalizedStrings.DetectionChanges, true, -1);
      // Passing true with the variant's description and id, both empty when there is no variant,
      // makes detection variant-aware. The last argument says whether the vault supports advanced
      // MCAD history.
      ChangeDetectionContext changeDetectionCtx = new ChangeDetectionContext(true, selectedVariant?.Description ?? string.Empty, selectedVariant?.UniqueId ?? string.Empty, this.serverConnectionService.DoesVaultSupportMCADAdvancedHistory(connection));
      List<DesignChangeItemsViewModel> items = this.designChangeDetectionService.DetectDesignChanges(latestDesignFromRepo, (IDesignData) designData, cache, changeDetectionCtx);
      uiProgressData.Update(LocalizedStrings.ApplyingChanges__, true, -1);
      ChangeApplication changesApoplication = new ChangeApplication()
      {
        CollaborationGuid = latestRevision.ID,
        Comment = ""
      };
      // This projection is lazy, so it is only evaluated when PutApplyChanges enumerates it. Each
      // change becomes one item in state "Applied" whose ObjectId joins type and name, for example
      // a type X named R1 gives "X: R1".
      IEnumerable<ChangeApplicationItem> changesApplicationResultsItems = items.Select<DesignChangeItemsViewModel, ChangeApplicationItem>((Func<DesignChangeItemsViewModel, ChangeApplicationItem>) (c => new ChangeApplicationItem()
      {
        ChangeType = c.ChangeType,
        Comment = c.Comment,
        ObjectId = string.Concat(new object[3]
        {
          (object) c.ObjectType,
          (object) ": ",
          (object) c.ObjectName
        }),
        State = "Applied"
      }));
      // The change-application record is sent on a thread-pool task that is not awaited. It runs
      // alongside ApplyChangesToBoard, and this method may return before it finishes.
      Task.Run((Action) (() =>
      {
        string changeApplicationGuid = this.repositoryService.PutApplyChanges(connection, project, changesApoplication, changesApplicationResultsItems);
        // An empty GUID from the server means no notification is sent.
        if (string.IsNullOrEmpty(changeApplicationGuid))
          return;
        ChangeApplicationNotification changeApplicationNotification = new ChangeApplicationNotification()
        {
          ChangeApplicationGuid = changeApplicationGuid,
          CollaborationGuid = changesApoplication.CollaborationGuid,
          ProjectGuid = project.ID
        };
        this.notificationService.SendNotification(NotificationMessage.CreateNotificationMessage(project.ID, StringUtilities.Serialize<ChangeApplicationNotification>(changeApplicationNotification)));
      }));
      // isSubAssembly is passed straight through, so managed-GUID checkouts apply the board as a
      // sub-assembly.
      this.boardDesignService.ApplyChangesToBoard(currentApplicationSpecificConfig, latestDesignFromRepo, (IList<DesignChangeItemsViewModel>) items, cache, isSubAssembly, uiProgressData, true);
      actionResult.LatestDesignFromRepo = latestDesignFromRepo;
      // The result records the pulled design with its revision timestamp, while the empty baseline
      // and an indication context with no current design let later previews treat everything as
      // new.
      actionResult.LatestDesignFromRepoTimeStamp = latestDesignFromRepo != null ? latestRevision.Timestamp : DateTime.MinValue;
      actionResult.CurrentDesign = designData;
      actionResult.CurrentIndicationBoardContext = currentIndicationBoardContext;
      return true;
    }

    /// <summary>
    /// Applies only when the host is MCAD. It counts the components of every type that passes the
    /// height filter, and a count at or below the board service's threshold is allowed. Above it
    /// the user is asked. BuildAnyway allows the pull, and any other answer or no answer opens the
    /// settings UI when it exists and refuses the pull. For example, with a threshold of 500 and
    /// 600 components, declining returns false.
    /// </summary>
    private bool CheckSafePullComponentsAmount(IDesignData designData)
    {
      if (this.hostingEnvironmentService.HostApp != HostingApplicationType.Mcad)
        return true;
      int amountOfRecognizedComponents = designData.GetComponentTypesPassingByHeight(this.settingsService, this.measurementUnitsService).SelectMany<BoardComponentType, BoardComponent>(type => type.Components).Count<BoardComponent>();
      if (amountOfRecognizedComponents <= this.boardDesignService.SafePullComponentsAmountTreshold)
        return true;
      ComponentsAmountQuestionResult? nullable = this.uiService.ShowComponentsAmountQuestionUi(amountOfRecognizedComponents);
      ComponentsAmountQuestionResult amountQuestionResult = ComponentsAmountQuestionResult.BuildAnyway;
      // The nullable comparison is true only when an answer exists and equals BuildAnyway; a null
      // answer counts as not building.
      if (!(nullable.GetValueOrDefault() == amountQuestionResult & nullable.HasValue))
        return true;
      this.settingsUiService?.ShowSettingsUi();
      return false;
    }

    /// <summary>
    /// Multiboard checkout that starts from an empty multiboard design. With linkOnly it skips the
    /// server download entirely and applies an empty change list, which only links the project.
    /// Otherwise it pulls the opposite domain's last good revision and detects changes against the
    /// empty design, passing the server child projects. A missing revision is logged as an error
    /// and returns false.
    /// </summary>
    private bool CheckoutLocalMbaProjectFromServer(
      ProjectData project,
      ServerConnectionData connection,
      UserActionsData actionResult,
      UiProgressData uiProgressData,
      bool linkOnly)
    {
      uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true, -1);
      IMbaDesignData currentDesign = this.multiboardObjectsFactory.CreateEmptyDesign();
      this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, project);
      if (!(this.autoTestService?.IsEnabled() ?? false))
      {
        this.analyticsService.TrackEvent("MelmedexCollaboration.Pull");
        this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "MelmedexCollaboration.MCAD.Pull.Multiboard" : "MelmedexCollaboration.ECAD.Pull.Multiboard");
      }
      uiProgressData.Update(LocalizedStrings.ApplyingChanges__, true, -1);
      List<DesignChangeItemsViewModel> changes = new List<DesignChangeItemsViewModel>();
      if (!linkOnly)
      {
        DesignRevisionData revision = this.GetLatestDesignRevision(this.GetOppositeDomain(this.configuration.RepositoryDomain), new ServerEnvironment()
        {
          Connection = connection,
          Project = project
        });
        if (revision == null)
        {
          this.errorHandlingService.LogError(string.Format(LocalizedStrings.NoDesign0Side, (object) this.GetDomainDisplayName(this.GetOppositeDomain(this.configuration.RepositoryDomain))), (Exception) null, LogEntry.LogType.Undefined, LogEntry.Status.Error);
          return false;
        }
        ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
        // The downloaded design can be null when the download failed; it is passed to change
        // detection as is.
        IMbaDesignData design = this.PullDesignData<IMbaDesignData>(revision, connection, cache);
        // Child projects are fetched only when the host is MCAD; other hosts pass null.
        List<ProjectData> childProjectsForMba = this.GetServerChildProjectsForMba(project);
        uiProgressData.Update(LocalizedStrings.DetectionChanges, true, -1);
        changes = this.designChangeDetectionService.DetectMbaDesignChanges(design, currentDesign, cache, childProjectsForMba);
      }
      // Both lookup dictionaries are passed as null, unlike ApplyChanges, which forwards the
      // user-defined PCB paths and variants.
      this.multiboardDesignService.ApplyChanges(project, currentDesign, (IList<DesignChangeItemsViewModel>) changes, (Dictionary<string, string>) null, (Dictionary<string, string>) null, uiProgressData);
      actionResult.CurrentDesign = currentDesign;
      return true;
    }

    /// <summary>
    /// Exports the open board design to a file. With the parameter "autonomous" equal to "true" it
    /// shows no dialogs and no progress and writes to a new temp file. Otherwise the user picks the
    /// file and the work runs inside a progress dialog. With "export_3d_models" equal to "false"
    /// the 3D body models are not exported to a folder. The chosen file name is added to Parameters
    /// as "export_file_name".
    /// </summary>
    public void ExportToTestFiles(UserActionsData actionsData)
    {
      string value;
      // Equals is case-sensitive, so a missing key or a value such as "True" keeps the GUI path,
      // and only the exact "true" turns it off.
      bool allowGUI = !actionsData.Parameters.TryGetValue("autonomous", out value) || !value.Equals("true");
      UiProgressData uiProgressData = allowGUI ? new UiProgressData() : (UiProgressData) null;
      Action action = (Action) (() =>
      {
        string fileName;
        if (allowGUI)
        {
          SaveFileDialog saveFileDialog = new SaveFileDialog();
          // Cancelling the save dialog ends the export before any design is read.
          if (saveFileDialog.ShowDialog() != DialogResult.OK)
            return;
          fileName = saveFileDialog.FileName;
        }
        else
          fileName = Path.GetTempFileName();
        bool skipModelExport = actionsData.Parameters.TryGetValue("export_3d_models", out value) && value.Equals("false");
        ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
        HostingApplicationType hostApplication = this.configuration.HostApplication;
        ProjectData project = actionsData.Environment?.Project;
        // Without an environment project a project with an empty ID named "TestProject" supplies
        // the host configuration.
        if (project == null)
          project = new ProjectData()
          {
            ID = "",
            Name = "TestProject"
          };
        object configuration = this.GetApplicationSpecificDesignDataConfiguration(hostApplication, project);
        DesignDataConfiguration dataConfiguration = new DesignDataConfiguration()
        {
          Export3DBodyModelsToFolder = !skipModelExport,
          ApplicationSpecificConfiguration = configuration,
          LocalFilesTestMode = true
        };
        actionsData.CurrentDesign = this.boardDesignService.GetDesignData(dataConfiguration, cache, uiProgressData);
        // When no board can be read the GUI path warns and the autonomous path stays silent, and
        // in both cases nothing is written and no "export_file_name" is added.
        if (actionsData.CurrentDesign == null)
        {
          if (allowGUI)
            this.uiService.ShowWarning(LocalizedStrings.NoBoardDesignOpen, string.Empty);
        }
        else
        {
          actionsData.Parameters.Add("export_file_name", fileName);
          using (FileStream destinationStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
          {
            uiProgressData?.Update(LocalizedStrings.ExportingData, true, -1);
            this.designExportService.ExportDesign(actionsData.CurrentDesign as IDesignData, (Stream) destinationStream, (UiProgressData) null);
          }
        }
      });
      if (allowGUI)
      {
        ProgressVM dialogPart = new ProgressVM(uiProgressData)
        {
          OperationDescription = LocalizedStrings.SavingDesign,
          OperationAction = action
        };
        this.uiService.ShowProgress((object) dialogPart, false);
      }
      else
        action();
    }

    /// <summary>
    /// Loads a design from a file and sets up a comparison with the open board. The file comes from
    /// an open dialog, or from "import_file_name" in autonomous mode. Model file paths are
    /// redirected into a "Component Models" folder next to it. In autonomous mode the detected
    /// changes are written as JSON text to a temp file, recorded as "export_file_name" and stored
    /// in Changes. On success the imported design, the freshly read board and the indication
    /// context are copied into actionsData.
    /// </summary>
    public bool CheckoutFromTestFiles(UserActionsData actionsData)
    {
      string value;
      bool allowGUI = !actionsData.Parameters.TryGetValue("autonomous", out value) || !value.Equals("true");
      UiProgressData uiProgressData = allowGUI ? new UiProgressData() : (UiProgressData) null;
      IDesignData designFromFile = null;
      IDesignData currentDesign = null;
      IndicationContext indicationBoardContext = null;
      bool result = false;
      // result is whatever ExceptionBarrier returns when called with true, so an early return from
      // the inner action, such as a cancelled dialog or an empty file name, still depends on that
      // return value.
      Action action = (Action) (() => result = this.uiService.ExceptionBarrier((Action) (() =>
     {
       string fileName;
       if (allowGUI)
       {
         OpenFileDialog openFileDialog = new OpenFileDialog();
         if (openFileDialog.ShowDialog() != DialogResult.OK)
           return;
         fileName = openFileDialog.FileName;
       }
       else
         actionsData.Parameters.TryGetValue("import_file_name", out fileName);
       if (string.IsNullOrEmpty(fileName))
         return;
       ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
       using (FileStream sourceStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
         designFromFile = this.designImportService.ImportDesign((Stream) sourceStream, new DataImportContext(), cache);
       bool skipModelExport = actionsData.Parameters.TryGetValue("export_3d_models", out value) && value.Equals("false");
       // Unless models are skipped, each 3D model path points into "Component Models" beside the
       // imported file. The local test file name is used when set, otherwise the display name with
       // illegal path characters removed plus the extension. For example a.xml in C:\t with
       // display name Res and extension .step gives C:\t\Component Models\Res.step.
       if (!skipModelExport)
       {
         foreach (Board3dBodyModelData modelData in designFromFile.GetAll3dBodyModels(true))
           modelData.ModelFilePath = Path.Combine(Path.GetDirectoryName(fileName), "Component Models", modelData.LocalTestFileName != null ? modelData.LocalTestFileName : FileUtils.RemoveIllegalPathChars(modelData.ModelDisplayName) + modelData.ModelFileExtension);
       }
       if (allowGUI)
         uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true, -1);
       // The comparison base is the caller's existing CurrentDesign, or an empty board when there
       // is none; it also goes into the host configuration.
       object baseDesign = actionsData.CurrentDesign ?? (object) new BoardDesignData((IEnumerable<BoardComponentType>) new List<BoardComponentType>(), (IEnumerable<BoardHole>) new List<BoardHole>(), (IEnumerable<BoardCutout>) new List<BoardCutout>(), (IEnumerable<BoardArea>) new List<BoardArea>(), this.configuration.BoardDataCaseSensitive, this.errorHandlingService);
       HostingApplicationType hostApplication = this.configuration.HostApplication;
       ProjectData project = new ProjectData();
       project.ID = "";
       project.Name = "TestProject";
       object configuration = this.GetApplicationSpecificDesignDataConfiguration(hostApplication, project, true, baseDesign as IDesignData);
       // The board is read in local-files test mode with the same model-export choice, and the
       // result can be null when no board is open.
       currentDesign = this.boardDesignService.GetDesignData(new DesignDataConfiguration()
       {
         Export3DBodyModelsToFolder = !skipModelExport,
         ApplicationSpecificConfiguration = configuration,
         LocalFilesTestMode = true
       }, cache);
       if (allowGUI)
       {
         indicationBoardContext = new IndicationContext()
         {
           Project = (ProjectData) null,
           CurrentDesignData = (object) null,
           NewDesignData = (object) designFromFile
         };
         uiProgressData.Update(LocalizedStrings.DetectionChanges, true, -1);
       }
       if (allowGUI)
       {
         // The GUI path compares against the earlier design baseDesign, while the autonomous path
         // compares against the freshly read currentDesign. It applies directly only when no board
         // could be read.
         IList<DesignChangeItemsViewModel> items = this.designChangeDetectionService.DetectDesignChanges(designFromFile, baseDesign as IDesignData, cache);
         if (currentDesign == null)
         {
           this.boardDesignService.ApplyChangesToBoard(configuration, designFromFile, items, cache, false, uiProgressData, false);
           return;
         }
       }
       else
       {
         List<DesignChangeItemsViewModel> designChangesItems = this.designChangeDetectionService.DetectDesignChanges(designFromFile, currentDesign, cache);
         string tempFileName = Path.GetTempFileName();
         actionsData.Parameters.Add("export_file_name", tempFileName);
         // Builds the change list by hand as JSON-shaped text. Each group becomes { "ChangeType":
         // ..., "Changes": [ ... ] }, groups are separated by ",\r\n", and each change carries its
         // id, designator, variant, associated designator, type id and outline details as strings.
         // For example, one group with one change produces [{ "ChangeType": "X", "Changes": [{
         // "ObjectId": "..." ... }] }].
         using (StreamWriter streamWriter = new StreamWriter(tempFileName))
         {
           StringBuilder stringBuilder = new StringBuilder();
           stringBuilder.Append("[");
           bool isFirstGroup = true;
           foreach (DesignChangeItemsViewModel designItemsViewModel in designChangesItems)
           {
             bool isFirstChange = true;
             stringBuilder.Append((isFirstGroup ? "" : ",\r\n") + "{ \"ChangeType\": \"" + designItemsViewModel.ChangeType.ToString() + "\", \"Changes\": [");
             foreach (DesignChangeItem change in designItemsViewModel.Changes)
             {
               string nameAndValues = $"\"ObjectId\": \"{change.ComponentId}\", \"ObjectDesignator\": \"{change.ObjectDesignator}\", \"VariantName\": \"{change.VariantName}\", \"AssociatedComponentDesignator\": \"{change.AssociatedComponentDesignator}\", \"ComponentTypeId\": \"{change.ComponentTypeId}\", \"BoardOutlineChangeDetails\": \"{change.BoardOutlineChangeDetails}\"";
               stringBuilder.Append((isFirstChange ? "" : ",\r\n") + "{ " + nameAndValues + "}");
               isFirstChange = false;
             }
             stringBuilder.Append("] }");
             isFirstGroup = false;
           }
           stringBuilder.Append("]");
           streamWriter.WriteLine(stringBuilder.ToString());
         }
         // Changes is set only in autonomous mode; ApplyChangesFromTestFiles selects from this
         // list by position.
         actionsData.Changes = designChangesItems;
       }
     }), true));
      // Notifications stay suspended for the whole import, and the finally block turns them back
      // on even when the dialog or action throws.
      this.documentService.DocumentNotificationsSuspended = true;
      try
      {
        if (allowGUI)
        {
          ProgressVM dialogPart = new ProgressVM(uiProgressData);
          dialogPart.OperationDescription = LocalizedStrings.ImportingData;
          dialogPart.OperationAction = action;
          this.uiService.ShowProgress((object) dialogPart, false);
        }
        else
          action();
      }
      finally
      {
        this.documentService.DocumentNotificationsSuspended = false;
      }
      // Results are published only on success; on failure the caller's previous values in
      // actionsData are left untouched.
      if (result)
      {
        actionsData.LatestDesignFromRepo = designFromFile;
        actionsData.CurrentDesign = currentDesign;
        actionsData.CurrentIndicationBoardContext = indicationBoardContext;
      }
      return result;
    }

    /// <summary>
    /// Creates or picks a server project, checks it out locally and seeds it with a default board
    /// design. It throws when a project is already open. Server-side creation happens when the
    /// chosen project has no ID or its ID is not among the available projects. A creation or
    /// checkout failure is rethrown in auto-test mode and shown as an error dialog otherwise. A
    /// failure while building the design is logged and returns false.
    /// </summary>
    public bool CreateInitialLocalProjectAndLinkToServer(UserActionsData actionsData)
    {
      actionsData.Environment = null;
      if (this.projectService.CurrentProject != null)
        throw new InformationMessageException(LocalizedStrings.PleaseCloseCurrentProjectBeforeCreateNew);
      ServerConnectionData serverConnectionData = this.serverConnectionService.CheckConnectionStatus(false, false);
      if (serverConnectionData == null)
        return false;
      ProjectData[] availableProjects = this.projectService.GetAvailableProjects(serverConnectionData, (UiProgressData) null);
      ProjectData createdProject = this.projectService.SelectProjectUi(serverConnectionData, availableProjects, true, false);
      if (createdProject == null)
        return false;
      // Taken before any server call: a chosen project with an empty ModelName gets its local map
      // resolved after creation, and declining that mapping returns false.
      bool projectMapCreated = string.IsNullOrEmpty(createdProject.ModelName);
      ServerConnectionData connection = this.serverConnectionService.CheckConnectionStatus(true, false);
      try
      {
        // For example, a chosen ID "p2" with available IDs "p1" and "p3" is created on the server,
        // while "p1" is reused as it is.
        if (string.IsNullOrEmpty(createdProject.ID) || availableProjects.Where<ProjectData>(x => x.ID.Equals(createdProject.ID)).Count<ProjectData>() < 1)
          this.projectService.CreateProject(connection, createdProject);
        createdProject.RepositoryID = connection.GetWorkspaceUrl();
        if (projectMapCreated && !this.projectService.ResolveOneProjectLocalMap(createdProject))
          return false;
        this.projectService.CheckoutProject(createdProject);
      }
      catch (Exception ex)
      {
        if (this.autoTestService?.IsEnabled() ?? false)
          throw;
        else
          this.uiService.ShowDefaultErrorUi(LocalizedStrings.ProjectCreationError, ex.Message, true);
        return false;
      }
      try
      {
        this.documentService.DocumentNotificationsSuspended = true;
        // The new design is compared with an empty board so that every element of the default
        // outline is detected as a change, and those changes are applied to the host document.
        BoardDesignData newDesign = this.CreateNewPcbDesign();
        BoardDesignData emptyDesign = new BoardDesignData((IEnumerable<BoardComponentType>) new List<BoardComponentType>(), (IEnumerable<BoardHole>) new List<BoardHole>(), (IEnumerable<BoardCutout>) new List<BoardCutout>(), (IEnumerable<BoardArea>) new List<BoardArea>(), this.configuration.BoardDataCaseSensitive, this.errorHandlingService);
        object configuration = this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, createdProject);
        IndicationContext indicationBoardContext = new IndicationContext()
        {
          CurrentDesignData = (object) null,
          NewDesignData = (object) newDesign,
          Project = createdProject
        };
        ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
        List<DesignChangeItemsViewModel> items = this.designChangeDetectionService.DetectDesignChanges((IDesignData) newDesign, (IDesignData) emptyDesign, cache);
        this.boardDesignService.ApplyChangesToBoard(configuration, (IDesignData) newDesign, (IList<DesignChangeItemsViewModel>) items, cache, false, (UiProgressData) null, false);
        actionsData.LatestDesignFromRepo = newDesign;
        // No server revision exists yet, so the local time stands in as the design timestamp.
        actionsData.LatestDesignFromRepoTimeStamp = DateTime.Now;
        // CurrentDesign holds the empty board used as the comparison base, not the applied design.
        actionsData.CurrentDesign = emptyDesign;
        actionsData.CurrentIndicationBoardContext = indicationBoardContext;
        // Notifications are turned back on here on success. On an exception the catch below logs
        // it, turns them back on and returns false.
        this.documentService.DocumentNotificationsSuspended = false;
        actionsData.Environment = new ServerEnvironment()
        {
          Connection = connection,
          Project = createdProject
        };
        this.documentService.UpdateView(createdProject);
        return true;
      }
      catch (Exception ex)
      {
        this.errorHandlingService.Logger.Error<Exception>("Failed to create the initial project design due to " + ex.Message, ex);
        this.documentService.DocumentNotificationsSuspended = false;
        return false;
      }
    }

    /// <summary>
    /// Builds the default board: one closed polyline square whose lower-left corner sits at the
    /// coordinate from UnitToCoord(Inch, 1000.0) on both axes, with a side of 100 mm. The fifth
    /// point repeats the first to close the outline. Origin offset, thickness and colour are fixed
    /// values.
    /// </summary>
    private BoardDesignData CreateNewPcbDesign()
    {
      BoardDesignData boardDesignData = new BoardDesignData((IEnumerable<BoardComponentType>) new List<BoardComponentType>(), (IEnumerable<BoardHole>) new List<BoardHole>(), (IEnumerable<BoardCutout>) new List<BoardCutout>(), (IEnumerable<BoardArea>) new List<BoardArea>(), this.configuration.BoardDataCaseSensitive, this.errorHandlingService);
      int corner = this.measurementUnitsService.UnitToCoord(BoardUnitType.Inch, 1000.0);
      int side = this.measurementUnitsService.MMsToCoord(100.0);
      int farCorner = corner + side;
      boardDesignData.BoardOutline = new ComplexShape()
      {
        Shapes = new GeometricShape[1]
        {
          (GeometricShape) new PolylineShape()
          {
            Points = new BoardPoint[5]
            {
              new BoardPoint(corner, corner, 0),
              new BoardPoint(farCorner, corner, 0),
              new BoardPoint(farCorner, farCorner, 0),
              new BoardPoint(corner, farCorner, 0),
              new BoardPoint(corner, corner, 0)
            }
          }
        }
      };
      boardDesignData.BoardOffsetMcadToEcadOrigin = BoardPoint.Zero;
      boardDesignData.BoardThickness = 154000;
      boardDesignData.BoardColor = 3307556U;
      return boardDesignData;
    }

    /// <summary>
    /// Callers apply GetValueOrDefault, so a null answer is treated the same as no.
    /// </summary>
    private bool? ShowQuestionedMessage(string message, string details)
    {
      return this.uiService.ShowQuestionUi(message, details);
    }

    /// <summary>
    /// Does nothing in auto-test mode. Otherwise it shows the default error UI for the logged
    /// entries and clears the log only when asked; the callers here pass false, so the log is kept.
    /// </summary>
    protected void ShowCurrentErrors(bool clearErrorsList = true)
    {
      if (this.autoTestService?.IsEnabled() ?? false)
        return;
      this.uiService.ShowDefaultErrorUi((string) null, (string) null, true);
      if (!clearErrorsList)
        return;
      this.errorHandlingService.ClearLog();
    }

    /// <summary>
    /// Pushes the project's designs to the server inside a progress dialog and a logging scope, and
    /// returns the server's notifications. It collects and validates designs, then uploads each one
    /// with warnings and analytics. Blocking errors instead offer an automatic segment clean-up,
    /// which reruns the whole push recursively. Total push time is tracked afterwards, and logged
    /// entries are shown unless the recursive run already showed them.
    /// </summary>
    public IEnumerable<NotificationMessage> PushLocalDesignToServer(
      ProjectData project,
      string commentText)
    {
      using (new ScopesLogger(this.errorHandlingService))
      {
        List<NotificationMessage> result = new List<NotificationMessage>();
        UiProgressData uiProgressData = new UiProgressData();
        // The log line names the current project, which must exist, even when a different project
        // is passed in.
        this.errorHandlingService.Logger.Info($"Pushing the changes for {this.projectService.CurrentProject.Name} ({this.projectService.CurrentProject.ID})");
        DateTime now = DateTime.Now;
        bool errorsShown = false;
        ProgressVM dialogPart = new ProgressVM(uiProgressData)
        {
          OperationDescription = LocalizedStrings.PushingDesign,
          OperationAction = (Action) (() =>
         {
           this.uiService.ExceptionBarrier((Action) (() =>
          {
            this.errorHandlingService.ClearLog();
            ServerEnvironment environment = this.GetServerEnvironment(project);
            if (environment == null)
              return;
            uiProgressData.StartNewProgress(LocalizedStrings.CollectingDataToUpload, 4);
            ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
            Dictionary<string, object> designsToUpload = new Dictionary<string, object>();
            this.CollectDataToUpload(environment.Project, designsToUpload, uiProgressData, cache);
            // Only Error or Critical entries block the upload; warnings alone still let it
            // proceed.
            if (this.errorHandlingService.WarningsAndErrors.Any<LogEntry>(e => e.Level == LogEntry.Status.Error || e.Level == LogEntry.Status.Critical))
            {
              List<string> strings;
              // The clean-up is offered only when the log yields micro-segment messages; they are
              // listed as details, and only a yes answer continues.
              if (this.errorHandlingService.TryToGetMicroSegmentMessages(out strings) && this.ShowQuestionedMessage(LocalizedStrings.MessageAutoFixSegments, string.Join(Environment.NewLine, (IEnumerable<string>) strings)).GetValueOrDefault())
              {
                this.boardDesignService.CleanUpBoardPrimitives(environment.Project);
                this.errorHandlingService.ClearLog();
                // The recursive push opens its own dialog, shows its own errors and returns its
                // notifications, so errorsShown stops this outer call from showing the log again.
                // When the user declines, nothing is uploaded and the errors are shown at the end.
                result.AddRange(this.PushLocalDesignToServer(project, commentText));
                errorsShown = true;
              }
            }
            else
            {
              if (!designsToUpload.Any<KeyValuePair<string, object>>())
                return;
              // Three progress units are reserved per design, for example two designs give a range
              // of 6.
              uiProgressData.StartNewProgress(LocalizedStrings.UploadingDesign, designsToUpload.Count * 3);
              if (!string.IsNullOrEmpty(commentText))
                commentText = commentText.Replace("\\", "").Replace("\"", "");
              foreach (KeyValuePair<string, object> keyValuePair in designsToUpload)
              {
                if (keyValuePair.Value is IDesignData)
                {
                  if (this.hostingEnvironmentService.HostProduct == HostProduct.ECAD)
                  {
                    IEnumerable<BoardCutout> boardCutouts = (keyValuePair.Value as IDesignData).Cutouts;
                    // On the ECAD host, a circular cutout whose diameter is below the maximum
                    // free-pad recognition size logs a single warning that such cutouts are
                    // transferred as holes.
                    Func<BoardCutout, bool> func = (Func<BoardCutout, bool>) (c => c.Shape is CircleShape shape && (decimal) shape.Diameter < this.settingsService.MaxFreePadRecognizeSizeInCoord);
                    if (boardCutouts.Where<BoardCutout>(func).Select<BoardCutout, string>(c => c.Designator).Any<string>())
                      this.errorHandlingService.LogWarning(LocalizedStrings.MessageCutoutsTransferedAsHoles);
                  }
                  List<BoardComponentType> componentTypesUnprocessed;
                  // Component types the server could not validate are reported once, as a
                  // comma-joined list of their distinct component designators.
                  this.repositoryService.ValidateComponentTypeCCIDs(environment.Connection, (keyValuePair.Value as IDesignData).ComponentTypes, cache, out componentTypesUnprocessed);
                  if (componentTypesUnprocessed.Any<BoardComponentType>())
                  {
                    IEnumerable<string> elements = componentTypesUnprocessed.SelectMany<BoardComponentType, BoardComponent>(ct => ct.Components).Select<BoardComponent, string>(c => c.Designator).Distinct<string>();
                    this.errorHandlingService.LogWarning(string.Format(LocalizedStrings.Components0CouldBeNotRecognized, (object) string.Join(",", elements)));
                  }
                  if (MultiRegionUtilities.IsMultiRegion(keyValuePair.Value as IDesignData))
                    this.ValidateComponentsOnFlex(keyValuePair.Value as IDesignData);
                  if (!(this.autoTestService?.IsEnabled() ?? false))
                  {
                    this.analyticsService.TrackEvent("MelmedexCollaboration.Push");
                    if (MultiRegionUtilities.IsMultiRegion(keyValuePair.Value as IDesignData))
                      this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "MelmedexCollaboration.MCAD.Push.RigidFlex" : "MelmedexCollaboration.ECAD.Push.RigidFlex");
                  }
                }
                if (keyValuePair.Value is IMbaDesignData)
                {
                  if (!(this.autoTestService?.IsEnabled() ?? false))
                  {
                    this.analyticsService.TrackEvent("MelmedexCollaboration.Push");
                    this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "MelmedexCollaboration.MCAD.Push.Multiboard" : "MelmedexCollaboration.ECAD.Push.Multiboard");
                  }
                }
                // The dictionary key is the project ID, so each design is pushed to its own
                // project.
                result.AddRange(this.UploadDesign(keyValuePair.Value, uiProgressData, environment.Connection, keyValuePair.Key, commentText));
                uiProgressData.IncProgress();
              }
            }
          }), false);
         })
        };
        this.uiService.ShowProgress((object) dialogPart, false);
        if (this.analyticsService.IsEnabled)
          this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.Time" : "CoDesigner.ECAD.Push.Time", (long) (DateTime.Now - now).TotalSeconds);
        if (this.errorHandlingService.WarningsAndErrors.Any<LogEntry>() && !errorsShown)
          this.ShowCurrentErrors(false);
        return result;
      }
    }

    /// <summary>
    /// Logs one warning listing the distinct designators of components placed in flex regions. Only
    /// component types not marked bodyless on ECAD count, and a component matches when its region
    /// name equals the key of a region flagged as flex.
    /// </summary>
    private void ValidateComponentsOnFlex(IDesignData designData)
    {
      List<string> source = new List<string>();
      IEnumerable<string> strings = designData.BoardRegions.Where<KeyValuePair<string, BoardRegion>>(x => x.Value.IsFlex).Select<KeyValuePair<string, BoardRegion>, string>(x => x.Key);
      foreach (BoardComponent component in designData.ComponentTypes.Where<BoardComponentType>(x => !x.BodyShape.IsBodylessOnEcad).SelectMany<BoardComponentType, BoardComponent>(x => x.Components))
      {
        if (strings.Any<string>(x => x == component.BoardRegionName))
          source.Add(component.Designator);
      }
      if (source.Any<string>())
        this.errorHandlingService.LogWarning(LocalizedStrings.WarningComponentsOnFlexRegion + string.Join(", ", source.Distinct<string>()));
    }

    /// <summary>
    /// Recursively fills designsToUpload keyed by project ID. The key check stops a project from
    /// being read twice when it is reached through more than one parent. A multiboard project,
    /// handled only when the multiboard service exists, adds its design, uploads its 3D models and
    /// recurses into its child projects. Any other project adds its board design and uploads its
    /// models. A design that fails validation is left out, and none of its children are visited.
    /// </summary>
    private void CollectDataToUpload(
      ProjectData project,
      Dictionary<string, object> designsToUpload,
      UiProgressData progressData,
      ServerSettingsLazyCache serverSettingsCache)
    {
      if (designsToUpload.ContainsKey(project.ID))
        return;
      if (this.IsMbaProject(project) && this.multiboardDesignService != null)
      {
        List<ProjectData> childProjectsForMba = this.GetServerChildProjectsForMba(project);
        IMbaDesignData mbaDesignData = this.multiboardDesignService.GetDesignData(project, childProjectsForMba, (UiProgressData) null);
        if (!this.ValidateMbaDesign(mbaDesignData, project.ID))
          return;
        designsToUpload.Add(project.ID, (object) mbaDesignData);
        this.multiboardDesignService.Upload3DModels(project, mbaDesignData);
        foreach (ProjectData childProject in this.multiboardDesignService.GetChildProjectsToUpload(mbaDesignData))
          this.CollectDataToUpload(childProject, designsToUpload, progressData, serverSettingsCache);
      }
      else
      {
        IDesignData design;
        if (!this.ValidatePcbDesign(design = this.boardDesignService.GetDesignDataForProject(project, serverSettingsCache, progressData), project))
          return;
        designsToUpload.Add(project.ID, (object) design);
        this.boardDesignService.Upload3DModels(design);
      }
    }

    /// <summary>
    /// Returns false and shows a warning, clearing the log, when there is no local design. An
    /// invalid design logs each issue as an error and returns false. Otherwise it returns true.
    /// When notifications exist, issues, warnings and notifications are shown together in one
    /// dialog, and all warnings are also logged as one entry joined by newlines.
    /// </summary>
    private bool ValidatePcbDesign(IDesignData design, ProjectData projectData)
    {
      if (design == null)
      {
        this.uiService.ShowWarning(LocalizedStrings.Nolocaldesign + projectData.Name, string.Empty);
        this.errorHandlingService.ClearLog();
        return false;
      }
      List<Contracts.Issues.IssueDescriptor> issues = new List<Contracts.Issues.IssueDescriptor>();
      List<Contracts.Issues.IssueDescriptor> warnings = new List<Contracts.Issues.IssueDescriptor>();
      List<Contracts.Issues.IssueDescriptor> notifications = new List<Contracts.Issues.IssueDescriptor>();
      object configuration = this.GetApplicationSpecificDesignDataConfiguration(this.Configuration.HostApplication, projectData);
      if (!this.boardDesignService.IsDesignValid(configuration, design, issues, warnings, notifications))
      {
        foreach (Contracts.Issues.IssueDescriptor issueDescriptor in issues)
          this.errorHandlingService.LogError(issueDescriptor.Message, (Exception) null, issueDescriptor.LogType, LogEntry.Status.Error);
        return false;
      }
      if (notifications.Any<Contracts.Issues.IssueDescriptor>())
      {
        // collection refers to the same list as issues, so the two AddRange calls also grow
        // issues.
        List<Contracts.Issues.IssueDescriptor> collection = issues;
        collection.AddRange((IEnumerable<Contracts.Issues.IssueDescriptor>) warnings);
        collection.AddRange((IEnumerable<Contracts.Issues.IssueDescriptor>) notifications);
        this.uiService.ShowDefaultErrorUi((IEnumerable<Contracts.Issues.IssueDescriptor>) collection);
      }
      if (warnings.Any<Contracts.Issues.IssueDescriptor>())
        this.errorHandlingService.LogWarning(string.Join(Environment.NewLine, warnings.Select<Contracts.Issues.IssueDescriptor, string>(i => i.Message)), LogEntry.LogType.Undefined, string.Empty);
      return true;
    }

    /// <summary>
    /// Returns false with a warning when the design is null or invalid; the validator's messages
    /// are joined with no separator after a header line.
    /// </summary>
    private bool ValidateMbaDesign(IMbaDesignData mbaDesign, string projectId)
    {
      if (mbaDesign == null)
      {
        this.uiService.ShowWarning(LocalizedStrings.Nolocaldesign + projectId, string.Empty);
        return false;
      }
      List<string> messages = new List<string>();
      if (!this.multiboardDesignService.IsDesignValid(mbaDesign, messages))
      {
        string message = LocalizedStrings.CurrentDesignNotValidErrors + Environment.NewLine;
        foreach (string part in messages)
          message += part;
        this.uiService.ShowWarning(message, string.Empty);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Exports the board or multiboard design to a temp file, reopens it for reading and pushes it
    /// to the project in this configuration's domain, returning the server's notifications. The
    /// upload timing covers only the push, not the export. Export and push exceptions propagate,
    /// while deleting the temp file never throws.
    /// </summary>
    private List<NotificationMessage> UploadDesign(
      object design,
      UiProgressData uiProgressData,
      ServerConnectionData connection,
      string projectId,
      string comment)
    {
      List<NotificationMessage> result = new List<NotificationMessage>();
      string tempFileName = Path.GetTempFileName();
      try
      {
        // The write stream is closed before the same file is reopened for reading, so PushDesign
        // sees the complete export.
        using (FileStream destinationStream = new FileStream(tempFileName, FileMode.Create, FileAccess.Write))
        {
          uiProgressData.Update(LocalizedStrings.ExportingData, true, -1);
          if (design is IMbaDesignData)
            this.designExportService.ExportMBADesign(design as IMbaDesignData, (Stream) destinationStream);
          else if (design is IDesignData)
            this.designExportService.ExportDesign(design as IDesignData, (Stream) destinationStream, (UiProgressData) null);
        }
        DateTime now = DateTime.Now;
        using (FileStream fileStream = new FileStream(tempFileName, FileMode.Open, FileAccess.Read))
        {
          uiProgressData.Update(LocalizedStrings.UploadingDesign, true, -1);
          result.AddRange(this.repositoryService.PushDesign(connection, projectId, this.configuration.RepositoryDomain, comment, (Stream) fileStream));
        }
        if (this.analyticsService.IsEnabled)
        {
          double sizeKiB = (double) new System.IO.FileInfo(tempFileName).Length / 1024.0;
          double totalSeconds = (DateTime.Now - now).TotalSeconds;
          int rateKiBPerSecond = (int) Math.Round(sizeKiB / totalSeconds);
          if (sizeKiB < 256.0)
            this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.XmlUpload.Small" : "CoDesigner.ECAD.Push.XmlUpload.Small", (long) rateKiBPerSecond);
          else
            this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.XmlUpload.Big" : "CoDesigner.ECAD.Push.XmlUpload.Big", (long) rateKiBPerSecond);
          // The upload alerts use the same thresholds as downloads: more than 102400 KiB counts as
          // big, and more than LongUpload seconds counts as long.
          if (sizeKiB > 102400.0)
            this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Alert.Push.Upload.Big" : "CoDesigner.MCAD.Alert.Push.Upload.Big");
          if (totalSeconds > (double) Melnotro.Designer.Mechatronic.Contracts.Analitycs.Values.LongUpload.TotalSeconds)
            this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Alert.Push.Upload.Long" : "CoDesigner.MCAD.Alert.Push.Upload.Long");
          this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.Upload.Time" : "CoDesigner.ECAD.Push.Upload.Time", (long) totalSeconds);
        }
      }
      finally
      {
        try
        {
          if (File.Exists(tempFileName))
            File.Delete(tempFileName);
        }
        catch (Exception ex)
        {
        }
      }
      return result;
    }

    /// <summary>
    /// Convenience overload that drops the cancel and no-design flags.
    /// </summary>
    public IList<DesignChangeItemsViewModel> DetectIncomingDesignChanges(
      UserActionsData actionsData)
    {
      bool canceledByUser;
      bool noIncomingDesign;
      return this.DetectIncomingDesignChanges(actionsData, out canceledByUser, out noIncomingDesign);
    }

    /// <summary>
    /// Detects changes between the server's latest opposite-domain design and the open project
    /// inside a progress dialog. It dispatches on project type: MCAD uses the board path, MBA uses
    /// the multiboard path, and any other type throws. It returns null when there is no environment
    /// or when detection fails. Errors outside the barrier are logged in auto-test mode, without
    /// exception details for information messages, and shown in the error UI otherwise. A current
    /// project must exist, since the first log line reads it.
    /// </summary>
    public IList<DesignChangeItemsViewModel> DetectIncomingDesignChanges(
      UserActionsData actionsData,
      out bool canceledByUser,
      out bool noIncomingDesign)
    {
      this.errorHandlingService.Logger.Info($"Detecting incoming changes for {this.projectService.CurrentProject.Name} ({this.projectService.CurrentProject.ID})");
      DateTime now = DateTime.Now;
      UiProgressData uiProgressData = new UiProgressData();
      this.errorHandlingService.ClearLog();
      IList<DesignChangeItemsViewModel> changes = null;
      // Suspended before the dialog and restored in the finally block, so notifications resume
      // even after an exception.
      this.documentService.DocumentNotificationsSuspended = true;
      bool canceled = false;
      bool isNoDesign = false;
      try
      {
        ProgressVM dialogPart = new ProgressVM(uiProgressData)
        {
          OperationDescription = LocalizedStrings.DetectionChanges,
          OperationAction = (Action) (() => this.uiService.ExceptionBarrier((Action) (() =>
         {
           // Both flags are reset at the start of every run of the action, so values from an
           // earlier attempt never leak out.
           canceled = false;
           isNoDesign = false;
           ServerEnvironment serverEnvironment = this.GetServerEnvironment(false, false, false);
           if (serverEnvironment == null)
             return;
           this.CheckVaultCollaborationSupport(serverEnvironment.Connection);
           switch (serverEnvironment.Project.ProjectType)
           {
             case ProjectType.MCAD:
               changes = this.DetectIncomingDesignChangesPcb(actionsData, serverEnvironment, uiProgressData, out canceled, out isNoDesign);
               break;
             case ProjectType.MBA:
               changes = this.DetectIncomingDesignChangesMba(actionsData, serverEnvironment, uiProgressData);
               break;
             default:
               throw new Exception("Unknown project type.");
           }
         }), false))
        };
        // This is the only progress dialog here opened with true as its second argument; the pull
        // time is tracked after it closes.
        this.uiService.ShowProgress((object) dialogPart, true);
        if (this.analyticsService.IsEnabled)
          this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.Time" : "CoDesigner.ECAD.Pull.Time", (long) (DateTime.Now - now).TotalSeconds);
        if (this.errorHandlingService.WarningsAndErrors.Any<LogEntry>())
          this.ShowCurrentErrors(false);
      }
      catch (Exception ex)
      {
        if (this.autoTestService?.IsEnabled() ?? false)
          this.errorHandlingService.LogError(ex.Message, ex is InformationMessageException ? (Exception) null : ex, LogEntry.LogType.Undefined, LogEntry.Status.Error);
        else
          this.uiService.ShowDefaultErrorUi(ex.Message, ex.ToString(), true);
      }
      finally
      {
        this.documentService.DocumentNotificationsSuspended = false;
      }
      canceledByUser = canceled;
      noIncomingDesign = isNoDesign;
      return changes;
    }

    /// <summary>
    /// Board detection with progress steps at 0, 10, 60 and 90. A missing revision sets
    /// noIncomingDesign and returns null. A failed download throws. The current board is read in
    /// change-detection mode, and the pulled and current designs are stored in actionsData. Variant
    /// rules depend on the host, and then component locations are aligned by holes before
    /// detection. canceledByUser is set only when the user cancels the variant dialog, in which
    /// case an empty list is returned.
    /// </summary>
    public IList<DesignChangeItemsViewModel> DetectIncomingDesignChangesPcb(
      UserActionsData actionsData,
      ServerEnvironment environment,
      UiProgressData uiProgressData,
      out bool canceledByUser,
      out bool noIncomingDesign)
    {
      canceledByUser = false;
      uiProgressData.Update(0, (string) null);
      // Pumps messages so the progress update is drawn before the blocking download.
      Application.DoEvents();
      DesignRevisionData revision;
      if ((revision = this.GetLatestDesignRevision(this.GetOppositeDomain(this.configuration.RepositoryDomain), environment)) == null)
      {
        noIncomingDesign = true;
        return null;
      }
      noIncomingDesign = false;
      uiProgressData.Update(10, (string) null);
      ServerSettingsLazyCache serverSettingsLazyCache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
      actionsData.LatestDesignFromRepo = this.PullDesignData<IDesignData>(revision, environment.Connection, serverSettingsLazyCache);
      if (actionsData.LatestDesignFromRepo == null)
        throw new InformationMessageException(string.Format(LocalizedStrings.NoDesign0Side, (object) this.GetDomainDisplayName(this.OppositeDomain)));
      actionsData.LatestDesignFromRepoTimeStamp = actionsData.LatestDesignFromRepo != null ? revision.Timestamp : DateTime.MinValue;
      IDesignData incomingDesign;
      if ((incomingDesign = actionsData.LatestDesignFromRepo as IDesignData) == null)
        return null;
      if (!(this.autoTestService?.IsEnabled() ?? false))
      {
        this.analyticsService.TrackEvent("MelmedexCollaboration.Pull");
        if (serverSettingsLazyCache.EnableComponentsRecognition)
          this.analyticsService.TrackEvent("MelmedexCollaboration.Pull.ComponentPlacement");
        if (MultiRegionUtilities.IsMultiRegion(incomingDesign))
          this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "MelmedexCollaboration.MCAD.Pull.RigidFlex" : "MelmedexCollaboration.ECAD.Pull.RigidFlex");
      }
      uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true, -1);
      actionsData.CurrentDesign = this.boardDesignService.GetDesignData(new DesignDataConfiguration()
      {
        ApplicationSpecificConfiguration = this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, environment.Project),
        ChangesDetectionMode = true
      }, serverSettingsLazyCache, uiProgressData);
      uiProgressData.Update(60, (string) null);
      uiProgressData.Update(LocalizedStrings.DetectionChanges, true, -1);
      IDesignData current;
      if ((current = actionsData.CurrentDesign as IDesignData) == null)
      {
        this.errorHandlingService.LogError("Local design is invalid");
        return null;
      }
      // On the ECAD host, differing variant ids block the pull. An incoming design without a
      // variant is refused only when the current design has one, for example incoming "" against
      // current "v1". An incoming design with a variant is refused whenever the ids differ, for
      // example "v2" against "v1". Incoming "" against a null current id passes, because that id
      // is empty too.
      if (this.configuration.HostApplication == HostingApplicationType.Ecad && incomingDesign?.DesignVariantId != current?.DesignVariantId)
      {
        if (string.IsNullOrEmpty(incomingDesign.DesignVariantId))
        {
          if (!string.IsNullOrEmpty(current?.DesignVariantId))
            throw new InformationMessageException(LocalizedStrings.CantApplyChagnesToProjectWithVariants);
        }
        else
          throw new InformationMessageException(string.Format(LocalizedStrings.ChangesApplicableForVar0Only, (object) (incomingDesign.DesignVariantName ?? LocalizedStrings.NoVariations)));
      }
      bool vaultSupportMcadAdvancedHistory = this.serverConnectionService.DoesVaultSupportMCADAdvancedHistory(this.serverConnectionService.CheckConnectionStatus(true, false));
      ChangeDetectionContext changeDetectionCtx = new ChangeDetectionContext(false, (string) null, (string) null, vaultSupportMcadAdvancedHistory);
      if (this.configuration.HostApplication == HostingApplicationType.Mcad)
      {
        // On the MCAD host, outside legacy collections, the dialog appears only when the current
        // design has a variant id and no incoming variant carries that id; a null variant list
        // yields false and skips it.
        bool isLegacyVariants = (incomingDesign?.Variants?.Variants?.Any<BoardVariant>()).GetValueOrDefault() && incomingDesign.Variants.IsLegacyVariantsCollection;
        if (!isLegacyVariants && !string.IsNullOrEmpty(current?.DesignVariantId) && incomingDesign != null && (incomingDesign.Variants?.Variants?.All<BoardVariant>(variant => variant.UniqueId != current.DesignVariantId)).GetValueOrDefault())
        {
          BoardVariant variant;
          if (!this.uiService.ShowSelectVariantDialog(incomingDesign.Variants, incomingDesign.DesignVariantId, out variant, true))
          {
            canceledByUser = true;
            return new List<DesignChangeItemsViewModel>();
          }
          if (variant == null)
            variant = new BoardVariant()
            {
              Description = LocalizedStrings.NoVariationsVariant
            };
          // A chosen variant, or the NoVariationsVariant description when none is chosen, switches
          // detection to variant-aware mode with that variant's description and id.
          changeDetectionCtx = new ChangeDetectionContext(true, variant?.Description ?? string.Empty, variant?.UniqueId ?? string.Empty, vaultSupportMcadAdvancedHistory);
        }
      }
      // Component locations are updated from holes before detection, so this happens before the
      // changes are computed.
      BoardComponentHolesUtils.UpdateComponentLocationsByHoles(incomingDesign, current, this.hostingEnvironmentService, this.errorHandlingService, serverSettingsLazyCache);
      actionsData.CurrentIndicationBoardContext = new IndicationContext()
      {
        Project = environment.Project,
        CurrentDesignData = (object) current,
        NewDesignData = (object) incomingDesign
      };
      List<DesignChangeItemsViewModel> items = this.designChangeDetectionService.DetectDesignChanges((IDesignData) incomingDesign, current, serverSettingsLazyCache, changeDetectionCtx);
      if (this.configuration.HostApplication == HostingApplicationType.Mcad)
      {
        // On the MCAD host, each change group that violates constraints and contains a component
        // not marked as a free 3D body logs one warning with the group's object name.
        List<DesignChangeItemsViewModel> list = items.Where<DesignChangeItemsViewModel>(c => c.ConstraintsViolation && c.Changes.Any<DesignChangeItem>(change => (change.NewObject as BoardComponent)?.IsFree3DBody == false)).ToList<DesignChangeItemsViewModel>();
        list.ForEach((Action<DesignChangeItemsViewModel>) (c => this.errorHandlingService.LogWarning(string.Format(LocalizedStrings.MessageConstraintAppliedToMoveComponent, (object) c.ObjectName))));
      }
      uiProgressData.Update(90, (string) null);
      return items;
    }

    /// <summary>
    /// Multiboard detection: a missing revision logs an error and returns null. The latest design
    /// is downloaded, possibly as null, and the timestamp stays DateTime.MinValue when it is null.
    /// The current multiboard design is read for the open project with its server child projects,
    /// and both designs go to the detector.
    /// </summary>
    public IList<DesignChangeItemsViewModel> DetectIncomingDesignChangesMba(
      UserActionsData actionsData,
      ServerEnvironment environment,
      UiProgressData uiProgressData)
    {
      if (!(this.autoTestService?.IsEnabled() ?? false))
      {
        this.analyticsService.TrackEvent("MelmedexCollaboration.Pull");
        this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "MelmedexCollaboration.MCAD.Pull.Multiboard" : "MelmedexCollaboration.ECAD.Pull.Multiboard");
      }
      DesignRevisionData revision;
      if ((revision = this.GetLatestDesignRevision(this.GetOppositeDomain(this.configuration.RepositoryDomain), environment)) == null)
      {
        string message = string.Format(LocalizedStrings.NoDesign0Side, (object) this.GetDomainDisplayName(this.GetOppositeDomain(this.configuration.RepositoryDomain)));
        this.errorHandlingService.LogError(message, (Exception) null, LogEntry.LogType.Undefined, LogEntry.Status.Error);
        return null;
      }
      ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
      actionsData.LatestDesignFromRepo = this.PullDesignData<IMbaDesignData>(revision, environment.Connection, cache);
      actionsData.LatestDesignFromRepoTimeStamp = actionsData.LatestDesignFromRepo != null ? revision.Timestamp : DateTime.MinValue;
      List<ProjectData> childProjectsForMba = this.GetServerChildProjectsForMba(this.projectService.CurrentProject);
      uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true, -1);
      actionsData.CurrentDesign = this.multiboardDesignService.GetDesignData(this.projectService.CurrentProject, childProjectsForMba, uiProgressData);
      uiProgressData.Update(LocalizedStrings.DetectionChanges, true, -1);
      actionsData.CurrentIndicationBoardContext = new IndicationContext()
      {
        Project = environment.Project,
        CurrentDesignData = actionsData.CurrentDesign,
        NewDesignData = actionsData.LatestDesignFromRepo
      };
      return this.designChangeDetectionService.DetectMbaDesignChanges(actionsData.LatestDesignFromRepo as IMbaDesignData, actionsData.CurrentDesign as IMbaDesignData, cache, childProjectsForMba);
    }

    /// <summary>
    /// Applies the selected changes inside a progress dialog after cancelling all change previews.
    /// The environment is resolved before the dialog, so a missing project or connection skips the
    /// work, the view refresh and any error. MCAD projects go to the board service with a
    /// configuration built from the current design, and MBA projects to the multiboard service with
    /// the user-defined PCB paths and variants.
    /// </summary>
    public virtual void ApplyChanges(
      UserActionsData actionsData,
      IList<DesignChangeItemsViewModel> changes)
    {
      this.changeIndicationService.CancelAllChangePreviews();
      UiProgressData uiProgressData = new UiProgressData();
      ServerEnvironment environment = this.GetServerEnvironment();
      ProgressVM dialogPart = new ProgressVM(uiProgressData)
      {
        OperationDescription = LocalizedStrings.ApplyingChanges,
        OperationAction = (Action) (() => this.uiService.ExceptionBarrier((Action) (() =>
       {
         if (environment == null)
           return;
         switch (environment.Project.ProjectType)
         {
           case ProjectType.MCAD:
             ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
             this.boardDesignService.ApplyChangesToBoard(this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, environment.Project, false, actionsData.CurrentDesign as IDesignData), actionsData.LatestDesignFromRepo as IDesignData, changes, cache, false, uiProgressData, false);
             break;
           case ProjectType.MBA:
             this.multiboardDesignService?.ApplyChanges(environment.Project, actionsData.CurrentDesign as IMbaDesignData, changes, actionsData.DefinedMbaPcbPaths, actionsData.DefinedPcbVariants, uiProgressData);
             break;
           default:
             throw new Exception("Unknown project type.");
         }
       }), false))
      };
      this.uiService.ShowProgress((object) dialogPart, false);
      if (this.errorHandlingService.WarningsAndErrors.Any<LogEntry>())
        this.ShowCurrentErrors(false);
      if (environment != null)
        this.documentService.UpdateView(environment.Project);
    }

    /// <summary>
    /// Runs CheckoutFromTestFiles, deletes the file it recorded as "export_file_name", then reads
    /// the first line of the "apply_file_name" file. A first line of exactly "all" applies every
    /// change. Otherwise it is read as comma-separated, 1-based positions in actionsData.Changes,
    /// for example "1,3" applies the first and third groups, and entries that do not parse become
    /// -1 and match nothing. The chosen changes are applied to the board against a "TestProject"
    /// configuration.
    /// </summary>
    public void ApplyChangesFromTestFiles(UserActionsData actionsData)
    {
      if (!this.CheckoutFromTestFiles(actionsData))
        return;
      string exportFileName = "";
      actionsData.Parameters.TryGetValue("export_file_name", out exportFileName);
      if (!string.IsNullOrEmpty(exportFileName))
        File.Delete(exportFileName);
      string applyFileName = "";
      actionsData.Parameters.TryGetValue("apply_file_name", out applyFileName);
      string[] applyFileLines = File.ReadAllLines(applyFileName);
      IEnumerable<int> selectedNumbers = ((IEnumerable<string>) applyFileLines.FirstOrDefault<string>().Split(',')).Select<string, int>(x => UserActionsService.StrToIntDef(x, -1));
      // "all" parses to the single value -1, so the count and first-value checks plus the exact
      // text together identify it, while a lone "-1" does not.
      bool applyAll = 1 == selectedNumbers.Count<int>() && -1 == selectedNumbers.First<int>() && applyFileLines[0].Equals("all");
      int changeNumber = 1;
      List<DesignChangeItemsViewModel> items = new List<DesignChangeItemsViewModel>();
      foreach (DesignChangeItemsViewModel change in actionsData.Changes)
      {
        if (applyAll || selectedNumbers.Contains<int>(changeNumber))
          items.Add(change);
        ++changeNumber;
      }
      ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
      IBoardDesignService boardDesignService = this.boardDesignService;
      HostingApplicationType hostApplication = this.configuration.HostApplication;
      ProjectData project = new ProjectData();
      project.ID = "";
      project.Name = "TestProject";
      object configuration = this.GetApplicationSpecificDesignDataConfiguration(hostApplication, project, false, actionsData.CurrentDesign as IDesignData);
      IDesignData latestDesignFromRepo = actionsData.LatestDesignFromRepo as IDesignData;
      boardDesignService.ApplyChangesToBoard(configuration, latestDesignFromRepo, (IList<DesignChangeItemsViewModel>) items, cache, false, (UiProgressData) null, false);
    }

    private bool IsMbaProject(ProjectData project) => project.ProjectType == ProjectType.MBA;

    /// <summary>
    /// Child projects are requested only when the host is MCAD; other hosts get null, which callers
    /// pass on unchanged.
    /// </summary>
    private List<ProjectData> GetServerChildProjectsForMba(ProjectData project)
    {
      return this.hostingEnvironmentService.HostApp == HostingApplicationType.Mcad ? this.repositoryService.GetChildProjects(this.serverConnectionService.Connection, project.ID) : (List<ProjectData>) null;
    }

    /// <summary>
    /// Non-interactive export of the open board to destFileName in local-files test mode. 3D models
    /// are exported unless "export_3d_models" is exactly "false". The project is taken from the
    /// environment or the current one and stamped with the workspace URL. It throws
    /// InformationMessageException when no board design is open, and records the file as
    /// "export_file_name".
    /// </summary>
    public void SaveDataModelToFile(UserActionsData actionsData, string destFileName)
    {
      UiProgressData uiProgressData = new UiProgressData();
      bool exportModels = !actionsData.Parameters.TryGetValue("export_3d_models", out string export3dModels) || !export3dModels.Equals("false");
      ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
      ProjectData project = actionsData.Environment?.Project ?? this.projectService.CurrentProject;
      project.RepositoryID = this.connectionService.CheckConnectionStatus(false, false).GetWorkspaceUrl();
      DesignDataConfiguration dataConfiguration = new DesignDataConfiguration()
      {
        Export3DBodyModelsToFolder = exportModels,
        ApplicationSpecificConfiguration = this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, project),
        LocalFilesTestMode = true
      };
      actionsData.CurrentDesign = this.boardDesignService.GetDesignData(dataConfiguration, cache, uiProgressData);
      if (actionsData.CurrentDesign == null)
        throw new InformationMessageException("No board design is currently open.");
      actionsData.Parameters.Add("export_file_name", destFileName);
      using (FileStream destinationStream = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
      {
        uiProgressData?.Update(LocalizedStrings.ExportingData, true, -1);
        this.designExportService.ExportDesign(actionsData.CurrentDesign as IDesignData, (Stream) destinationStream, (UiProgressData) null);
      }
    }

    /// <summary>
    /// Runs the callback synchronously on the UI context with a null argument. It returns true when
    /// there is no context, even though the callback does not run, and false when Send throws,
    /// including when the callback itself throws.
    /// </summary>
    public bool RunCommandInUIThread(SendOrPostCallback calback)
    {
      try
      {
        if (this.uiContext != null)
          this.uiContext.Send((SendOrPostCallback) (synchEvent => calback((object) null)), (object) null);
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Checks out a server project by exact, case-sensitive name to a given local path without a
    /// selection dialog. It throws when a project is already open and turns a missing name into an
    /// ArgumentException. The local folder, model name, workspace URL and full path come from the
    /// arguments. The multiboard or board checkout then runs inside a progress dialog, and
    /// Environment is set only on success.
    /// </summary>
    public bool CheckoutLocalProjectFromServerSilent(
      UserActionsData actionsData,
      string serverProjectName,
      string targetProjectName,
      bool isMultiboard)
    {
      actionsData.Environment = null;
      if (this.projectService.CurrentProject != null)
        throw new InformationMessageException(LocalizedStrings.CloseTheProjectBeforeCheckout);
      ServerConnectionData connection = this.serverConnectionService.CheckConnectionStatus(false, false);
      if (connection == null)
        return false;
      ProjectData selectedProject = null;
      ProjectData[] availableProjects = this.projectService.GetAvailableProjects(connection, (UiProgressData) null);
      try
      {
        selectedProject = availableProjects.First<ProjectData>(p => p.Name.Equals(serverProjectName));
      }
      catch (InvalidOperationException ex)
      {
        throw new ArgumentException("The project \"" + serverProjectName + "\" does not exist on the server");
      }
      if (selectedProject == null)
        return false;
      // The target path supplies both the local folder, from its directory, and the full project
      // path, while the server name becomes the model name.
      selectedProject.LocalFolder = Path.GetDirectoryName(targetProjectName);
      selectedProject.ModelName = serverProjectName;
      selectedProject.RepositoryID = connection.GetWorkspaceUrl();
      selectedProject.ProjectFullPath = targetProjectName;
      UiProgressData uiProgressData = new UiProgressData();
      this.errorHandlingService.ClearLog();
      bool result = false;
      // The connection is refreshed with the first argument true before the checkout, and that
      // connection is stored in the resulting environment.
      connection = this.serverConnectionService.CheckConnectionStatus(true, false);
      ProgressVM dialogPart = new ProgressVM(uiProgressData)
      {
        OperationDescription = LocalizedStrings.CreatingPcbAssembly,
        OperationAction = (Action) (() =>
       {
         this.documentService.DocumentNotificationsSuspended = true;
         this.uiService.ExceptionBarrier((Action) (() => result = this.IsMbaProject(selectedProject) ? this.CheckoutLocalMbaProjectFromServer(selectedProject, connection, actionsData, uiProgressData, false) : this.CheckoutLocalPcbProjectFromServer(selectedProject, connection, actionsData, uiProgressData)));
       })
      };
      this.uiService.ShowProgress((object) dialogPart, false);
      this.documentService.DocumentNotificationsSuspended = false;
      UserActionsData userActionsData = actionsData;
      ServerEnvironment serverEnvironment;
      if (!result)
      {
        serverEnvironment = null;
      }
      else
      {
        serverEnvironment = new ServerEnvironment();
        serverEnvironment.Connection = connection;
        serverEnvironment.Project = selectedProject;
      }
      userActionsData.Environment = serverEnvironment;
      return result;
    }

    /// <summary>
    /// Formats one change as a header followed by a property comparison of the board object
    /// (Expected) against the new object (Actual) at indent 1. For example, designator R1 with no
    /// details gives "DesignChangeItem: { Designator = R1, ChangeType = &lt;type&gt;" followed by
    /// closing braces, a blank line and the comparison. Trailing newlines are trimmed at the end.
    /// </summary>
    private string DesignChangeItemToString(DesignChangeItem change, int maxIndent = 4)
    {
      return (string.Concat(string.Concat(string.Concat("DesignChangeItem: { " + (change.ObjectDesignator != null ? "Designator = " + change.ObjectDesignator + ", " : ""), string.Format("ChangeType = {0}", (object) change.ChangeType)), string.IsNullOrEmpty(change.BoardOutlineChangeDetails) ? "" : "Details = " + change.BoardOutlineChangeDetails + ", ").TrimEnd(' ').TrimEnd(','), " }}", "\n\n") + this.CompareObjectsToString(change.BoardObject, "Expected", change.NewObject, "Actual", 1, maxIndent)).TrimEnd('\n');
    }

    /// <summary>
    /// Recursively describes how two objects differ. It reports one side null or differing runtime
    /// types. Strings are compared with quotes, and primitives, enums and decimals by Equals. Other
    /// objects recurse into each public property while indent is below maxIndent, skipping
    /// properties whose getters throw. Equal values give an empty string. For example, 3 and 5
    /// named Expected and Actual at indent 1 give a tab followed by "diff values [Expected = 3] and
    /// [Actual = 5];".
    /// </summary>
    public string CompareObjectsToString(
      object left,
      string leftName,
      object right,
      string rightName,
      int indent = 0,
      int maxIndent = 4)
    {
      string differences = "";
      if (left != null || right != null)
      {
        if (left == null)
        {
          differences += string.Format("diff values [{0} = null] and [{1} = {2}];", (object) leftName, (object) rightName, right);
        }
        else
        {
          if (right == null)
            differences += string.Format("diff values [{0} = {1}] and [{2} = null];", (object) leftName, left, (object) rightName);
          else if (left.GetType() != right.GetType())
          {
            differences += string.Format("diff types [type of {0} = {1}] and [type of {2} = {3}];", (object) leftName, (object) left.GetType().Name, (object) rightName, (object) right.GetType().Name);
          }
          else
          {
            if (left.GetType() == typeof (string))
            {
              if (!left.Equals(right))
                differences += string.Format("diff values [{0} = \"{1}\"] and [{2} = \"{3}\"];", (object) leftName, left, (object) rightName, right);
            }
            else if (left.GetType().IsPrimitive || left.GetType().IsEnum || left.GetType() == typeof (Decimal))
            {
              if (!left.Equals(right))
                differences += string.Format("diff values [{0} = {1}] and [{2} = {3}];", (object) leftName, left, (object) rightName, right);
            }
            else
            {
              string propertyDifferences = "";
              foreach (System.Reflection.PropertyInfo property in left.GetType().GetProperties())
              {
                try
                {
                  if (indent < maxIndent)
                    propertyDifferences = propertyDifferences + "\n" + this.CompareObjectsToString(property.GetValue(left), property.Name, property.GetValue(right), property.Name, indent + 1);
                }
                catch
                {
                }
                // Trimming after each property drops the newline added for properties with no
                // difference, so only real differences remain.
                propertyDifferences = propertyDifferences.TrimEnd('\n');
              }
              if (propertyDifferences != "")
                differences = differences + $"diff objects [{leftName}] and [{rightName}]:" + propertyDifferences;
            }
          }
        }
      }
      // Each level adds one tab, and TrimEnd('\t') turns a result with no difference into an empty
      // string rather than bare tabs.
      string indented = new string('\t', indent) + differences.TrimEnd('\n');
      return indented.TrimEnd('\t');
    }

    /// <summary>
    /// Imports both files, detects changes with file1 as the new design and file2 as the current
    /// one, and flattens the groups into single changes, each formatted by
    /// DesignChangeItemToString. The Mechatronic filter drops matching pairs of body-model and
    /// model changes. Any exception returns false, with the message and stack trace as the result.
    /// </summary>
    public bool DetectDesignChangesFromFile(
      string file1,
      string file2,
      out List<string> result,
      int maxIndent = 4,
      RemoteActionsSettings.CompareFilter filter = RemoteActionsSettings.CompareFilter.None)
    {
      try
      {
        ServerSettingsLazyCache cache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
        IDesignData designData1;
        using (FileStream sourceStream = new FileStream(file1, FileMode.Open, FileAccess.Read))
          designData1 = this.designImportService.ImportDesign((Stream) sourceStream, new DataImportContext(), cache);
        IDesignData designData2;
        using (FileStream sourceStream = new FileStream(file2, FileMode.Open, FileAccess.Read))
          designData2 = this.designImportService.ImportDesign((Stream) sourceStream, new DataImportContext(), cache);
        List<DesignChangeItem> allChanges = this.designChangeDetectionService.DetectDesignChanges(designData1, designData2, cache).SelectMany<DesignChangeItemsViewModel, DesignChangeItem>(m => m.Changes).ToList<DesignChangeItem>();
        // Removals go to this copy so that the nested loops can keep iterating over allChanges.
        List<DesignChangeItem> items = allChanges.ToList<DesignChangeItem>();
        if (filter == RemoteActionsSettings.CompareFilter.Mechatronic)
        {
          foreach (DesignChangeItem bodyModelChange in allChanges)
          {
            if (bodyModelChange.ChangeType == DataChangeType.ComponentTypeBody3dModelChange)
            {
              foreach (DesignChangeItem modelChange in allChanges)
              {
                if (modelChange.ChangeType == DataChangeType.ComponentTypeModelChange)
                {
                  string bodyModelDesignator = bodyModelChange.ObjectDesignator;
                  string modelDesignator = modelChange.ObjectDesignator;
                  // A pair matches when both designators contain a space, the body-model one
                  // starts with "G_", and replacing its first word with the model's first word
                  // yields the model designator. For example "G_A R1" and "B R1" give "B R1" after
                  // replacement, so both changes are removed.
                  if (bodyModelDesignator.Split(' ').Length > 1 && modelDesignator.Split(' ').Length > 1 && bodyModelDesignator.StartsWith("G_") && bodyModelDesignator.Replace(bodyModelDesignator.Split(' ').First<string>(), modelDesignator.Split(' ').First<string>()).Equals(modelDesignator))
                  {
                    items.Remove(bodyModelChange);
                    items.Remove(modelChange);
                  }
                }
              }
            }
          }
        }
        result = items.Select<DesignChangeItem, string>(c => this.DesignChangeItemToString(c, maxIndent)).ToList<string>();
        return true;
      }
      catch (Exception ex)
      {
        result = new List<string>()
        {
          ex.Message,
          ex.StackTrace
        };
        return false;
      }
    }
  }
}
