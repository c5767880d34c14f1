/*
 * Coordinates user actions against a collaboration server: checking out a project, detecting
 * incoming changes, applying them to the host, and pushing the local design back. Server actions
 * resolve a ServerEnvironment (connection plus project) and build a ServerSettingsLazyCache. They
 * pull or export design files through temporary files and hand the designs to a board, harness or
 * multiboard service chosen by ProjectType. Initialize must run first, because it stores the
 * configuration and fetches the host-specific services that the checkout, detection, apply and
 * push paths use. Long operations run as the OperationAction of a ProgressVM passed to
 * uiService.ShowProgress, with document notifications suspended around them, and an automated-test
 * channel can drive the same checkout and detection path and receive JSON results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Analitycs;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Design.Harness;
using Melnotro.Designer.Mechatronic.Contracts.Exceptions;
using Melnotro.Designer.Mechatronic.Contracts.Harness;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.Repository;
using Melnotro.Designer.Mechatronic.Contracts.Server;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Sketches;
using Melnotro.Designer.Mechatronic.Contracts.UI;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Core.Interfaces;
using Melnotro.Designer.Mechatronic.Core.Utils;
using Melnotro.Designer.Mechatronic.Design.Harness;
using Melnotro.Designer.Mechatronic.Interfaces;
using Melnotro.Designer.Mechatronic.Properties;
using Melnotro.Designer.Mechatronic.Utils;
using Newtonsoft.Json;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Melnotro.Designer.Mechatronic.Core
{
    /// <summary>
    /// Registered with MEF as the IUserActionsService export, so the [Import] fields below are
    /// filled by the composition container. The two imports marked AllowDefault stay null when
    /// nothing exports that contract, which is why autoTestService and settingsUiService are tested
    /// with ?. on the interactive paths.
    /// </summary>
    [Export(typeof (IUserActionsService))]
    internal class UserActionsService : IUserActionsService
    {
        /// <summary>
        /// Hands out the host-specific service implementations keyed by HostApplication; Initialize
        /// stores several of them, and GetApplicationSpecificDesignDataConfiguration asks it for a
        /// settings service on every call.
        /// </summary>
        [Import]
        private IApplicationSpecificServiceFactory applicationSpecificServiceFactory;

        /// <summary>
        /// Dialogs and progress runs go through this service; several answers it returns, such as
        /// the variant choice and the component-count question, decide whether an action continues
        /// or stops with false.
        /// </summary>
        [Import]
        private IUiService uiService;

        /// <summary>
        /// Used for the server calls: last good revisions, design pushes, child projects of a
        /// multiboard, component type validation and change-application records.
        /// </summary>
        [Import]
        private IRepositoryService repositoryService;

        /// <summary>
        /// Produces the change models between an incoming and a current design; every call here
        /// passes the incoming design first and the current one second.
        /// </summary>
        [Import]
        private IDesignChangeDetectionService designChangeDetectionService;

        /// <summary>
        /// Together with the import service below, converts between design objects and the streamed
        /// files that pushes and pulls pass through temporary files.
        /// </summary>
        [Import]
        private IDesignExportService designExportService;

        [Import]
        private IDesignImportService designImportService;

        /// <summary>
        /// Its DocumentNotificationsSuspended flag is raised around checkout, detection and apply
        /// work and lowered afterwards; UpdateView refreshes the project view at the end of
        /// checkout and apply.
        /// </summary>
        [Import]
        private IDocumentService documentService;

        /// <summary>
        /// Converts millimetres to board coordinates for the generated board outline and takes part
        /// in the component height filters.
        /// </summary>
        [Import]
        private IMeasurementUnitsService measurementUnitsService;

        /// <summary>
        /// Its pending change previews are cancelled before a change list is applied.
        /// </summary>
        [Import]
        private IChangeIndicationService changeIndicationService;

        /// <summary>
        /// Holds the shared log that actions clear at their start, inspect through
        /// WarningsAndErrors and show through ShowCurrentErrors; validation, license and download
        /// failures write into it.
        /// </summary>
        [Import]
        private IErrorHandlingService errorHandlingService;

        /// <summary>
        /// The container-supplied connection service, separate from the serverConnectionService
        /// field that Initialize takes from the host-specific factory. This one handles workspace
        /// reconnection, feature checks, the application URL in license warnings, demo-mode
        /// detection and the connection check in SaveDataModelToFile.
        /// </summary>
        [Import]
        private IServerConnectionService connectionService;

        /// <summary>
        /// Null when no automated-test service is exported. When present and IsEnabled() returns
        /// true, the checkout and detection paths pick projects and variants without dialogs, skip
        /// analytics and log errors instead of showing them.
        /// </summary>
        [Import(AllowDefault = true)]
        private IAutoTestCommunicationService autoTestService;

        /// <summary>
        /// Together with the two connection services it seeds each ServerSettingsLazyCache built
        /// here.
        /// </summary>
        [Import]
        private IServerSettingsService serverSettingsService;

        /// <summary>
        /// Timing and rate values are tracked only when IsEnabled is true, while plain events are
        /// sent whenever test mode is off, without that check.
        /// </summary>
        [Import]
        private IAnalyticsService analyticsService;

        /// <summary>
        /// The imported settings service is refreshed with UpdateSettingsByAllowedFeatures ahead of
        /// pulls, pushes and PCB applies, and it switches copper and vias collaboration on;
        /// GetApplicationSpecificDesignDataConfiguration uses a host-specific settings service
        /// instead.
        /// </summary>
        [Import]
        private ISettingsService settingsService;

        /// <summary>
        /// HostApp, HostProduct and Domain from this service choose which license message, warning
        /// or MCAD-only check applies.
        /// </summary>
        [Import]
        private IHostingEnvironmentService hostingEnvironmentService;

        /// <summary>
        /// Sends the change-application notification from the background reporting task that
        /// follows a checkout.
        /// </summary>
        [Import]
        private INotificationService notificationService;

        /// <summary>
        /// Optional as well; CheckSafePullComponentsAmount opens the settings UI only when it is
        /// present.
        /// </summary>
        [Import(AllowDefault = true)]
        private ISettingsUiService settingsUiService;

        /// <summary>
        /// Creates the empty multiboard design that serves as the checkout baseline.
        /// </summary>
        [Import]
        private IMbaObjectsFactory multiboardObjectsFactory;

        /// <summary>
        /// Used only by CollectDataToUpload; a true result from it keeps that PCB out of the push.
        /// </summary>
        [Import]
        private ISketchSmartModificationService sketchSmartModificationService;

        /// <summary>
        /// Passed to PropertyGenerator when generated properties are added to pulled PCB designs.
        /// </summary>
        [Import]
        private ILocalSettings localSettings;

        /// <summary>
        /// These host-specific services are assigned in Initialize; the multiboard and harness ones
        /// are requested with true as the second argument, and they are null-checked in
        /// CollectDataToUpload and ApplyChanges.
        /// </summary>
        private IMultiboardDesignService multiboardDesignService;
        private IHarnessDesignService harnessDesignService;
        private IBoardDesignService boardDesignService;
        /// <summary>
        /// Set only by Initialize; it supplies HostApplication, RepositoryDomain and
        /// BoardDataCaseSensitive, so Initialize has to run before any action that reads it.
        /// </summary>
        private CollaborationUiConfiguration configuration;
        private IProjectService projectService;
        /// <summary>
        /// Host-specific connection service; CheckConnectionStatus on it returns null when no
        /// connection is available, and the checkout and environment methods return false or null
        /// when their first check gets null.
        /// </summary>
        private IServerConnectionService serverConnectionService;
        private TaskScheduler mainThreadTaskScheduler;
        /// <summary>
        /// Created by InitAutoTestClient on the thread that calls Initialize; RunProject posts test
        /// work to it and RunCommandInUIThread sends callbacks through it.
        /// </summary>
        private DispatcherSynchronizationContext uiContext;

        /// <summary>
        /// Runs on the finalizer thread when the object is collected, closing the test channel with
        /// false and dropping the reference so a second pass does nothing.
        /// </summary>
        ~UserActionsService()
        {
            this.autoTestService?.CloseChannel(false);
            this.autoTestService = null;
        }

        public CollaborationUiConfiguration Configuration => configuration;

        /// <summary>
        /// The side this instance pulls from: revisions are fetched for the domain opposite
        /// configuration.RepositoryDomain, while UploadDesign pushes to
        /// configuration.RepositoryDomain itself, so an MCAD host reads ECAD revisions and the
        /// reverse.
        /// </summary>
        public RepositoryDomain OppositeDomain => GetOppositeDomain(Configuration.RepositoryDomain);
        
        /// <summary>
        /// Parses with int.TryParse, which accepts surrounding white space, and returns def on any
        /// failure. For example " 5" gives 5, while "all", "" or null give def;
        /// ApplyChangesFromTestFiles passes -1 as def.
        /// </summary>
        private static int StrToIntDef(string s, int def)
        {
            int result;
            if (int.TryParse(s, out result))
            {
                return result;
            }
            
            return def;
        }

        /// <summary>
        /// Any domain other than Mcad maps to Mcad, and Mcad maps to Ecad.
        /// </summary>
        private RepositoryDomain GetOppositeDomain(RepositoryDomain domain)
        {
            return domain != RepositoryDomain.Mcad ? RepositoryDomain.Mcad : RepositoryDomain.Ecad;
        }

        /// <summary>
        /// Any domain other than Mcad is shown as ECAD.
        /// </summary>
        private string GetDomainDisplayName(RepositoryDomain domain)
        {
            return domain == RepositoryDomain.Mcad ? "MCAD" : "ECAD";
        }

        /// <summary>
        /// Asks the repository for the last good revision of the given domain for the environment's
        /// project, passing false for the flag and discarding the issue list, last revision and
        /// HTTP status outputs. A null result means there is nothing to pull, and each caller turns
        /// that into its own no-design handling.
        /// </summary>
        private DesignRevisionData GetLatestDesignRevision(RepositoryDomain domain, ServerEnvironment environment)
        {
            List<IssueDescriptor> issues;
            DesignRevisionData lastRevision;
            HttpStatusCode statusCode;
            return repositoryService.GetLastGoodRevision(environment.Connection, environment.Project.ID, domain,
                                                         false, out issues, out lastRevision, out statusCode);
        }

        /// <summary>
        /// Throws InformationMessageException when the connected server reports no collaboration
        /// support; DetectIncomingDesignChanges calls it before the license check and before any
        /// download.
        /// </summary>
        private void CheckVaultCollaborationSupport(ServerConnectionData connection)
        {
            if (!serverConnectionService.DoesVaultSupportsCollaboration(connection))
            {
                throw new InformationMessageException(
                                                      "The Vault you are connected to does not support SOLIDWORKS PCB Connector features. Please connect to a newer version of the Vault.");
            }
        }

        /// <summary>
        /// Downloads a revision's design file to a temporary file and imports it as T, choosing the
        /// importer from T. A WebException is logged and yields default(T), which is null for these
        /// interface types, so callers must test the result; other exceptions propagate to the
        /// caller. The temporary file is deleted in finally whatever the outcome, with delete
        /// errors ignored.
        /// </summary>
        private T PullDesignData<T>(DesignRevisionData revision, ServerConnectionData serverConnection,
                                    ServerSettingsLazyCache serverSettingsCache)
        {
            // GetTempFileName creates an empty file on disk, which DownloadFile then overwrites
            // with the revision's content.
            string temporaryFile = Path.GetTempFileName();
            try
            {
                // The timestamp is taken right before the download, so the measured interval
                // covers only the transfer and not the import below.
                var timestamp = DateTime.Now;
                using (WebClient client = new System.Net.WebClient
                {
                    Proxy = WebUtils.GetClientWebProxy(revision.DesignUrl)
                })
                {
                    // The server session ID travels in a SessionID header; the user agent comes
                    // from the error-handling service and is null when that service is null.
                    client.Headers.Add("SessionID", serverConnection.VaultSessionID);
                    client.Headers[HttpRequestHeader.UserAgent] = errorHandlingService?.UserAgent;
                    client.DownloadFile(revision.DesignUrl, temporaryFile);                    
                }

                if (this.analyticsService.IsEnabled)
                {
                    // The recorded value is a rate in KB per second rounded to int. For example,
                    // 512 KB in 2 s gives 256 and is filed under the Big series, because 512 is
                    // not under 256. Files over 100 * 1024 KB (100 MB) also raise a size event,
                    // and transfers longer than Values.LongUpload raise a duration event.
                    double fileSizeInKb = new FileInfo(temporaryFile).Length / 1024.0;
                    double interval = (DateTime.Now - timestamp).TotalSeconds;
                    int size = (int)Math.Round(fileSizeInKb / interval);
                    if (fileSizeInKb < 256)
                    {
                        this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.XmlDownload.Small" : "CoDesigner.ECAD.Pull.XmlDownload.Small", size);  
                    }
                    else
                    {
                        this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.XmlDownload.Big" : "CoDesigner.ECAD.Pull.XmlDownload.Big", size);  
                    }

                    if (fileSizeInKb > 100 * 1024)
                    {
                        this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Alert.Pull.Download.Big" : "CoDesigner.MCAD.Alert.Pull.Download.Big");
                    }

                    if (interval > Values.LongUpload.TotalSeconds)
                    {
                        this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Alert.Pull.Download.Long" : "CoDesigner.MCAD.Alert.Pull.Download.Long");  
                    }

                    this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.Download.Time" : "CoDesigner.ECAD.Pull.Download.Time", (int)interval);  
                }

                // The file is reopened for reading after the WebClient is disposed; typeof(T) is
                // compared exactly, so only IDesignData and IHarnessDesign select the board and
                // harness importers.
                using (var stream = new FileStream(temporaryFile, FileMode.Open, FileAccess.Read))
                {
                    if (typeof(T) == typeof(IDesignData))
                    {
                        var designData = designImportService.ImportDesign(
                            stream, new DataImportContext(), serverSettingsCache);
                        return (T)designData;
                    }

                    if (typeof(T) == typeof(IHarnessDesign))
                    {
                        var harness = designImportService.ImportHarnessDesign(
                            stream, new DataImportContext());
                        return (T)harness;
                    }

                    // Every other T, including IMbaDesignData as used by the multiboard callers,
                    // is read by ImportMBADesign and cast; a T that the imported object does not
                    // implement makes the cast throw InvalidCastException.
                    var mbaDesignData = designImportService.ImportMBADesign(
                        stream, new DataImportContext());
                    return (T)mbaDesignData;
                }
            }
            catch (WebException exception)
            {
                // Only network failures are caught here; the null returned is what makes the PCB
                // callers throw InformationMessageException with the no-design message.
                errorHandlingService.Logger.Error("Failed to download design data due to " + exception.Message,
                                                  exception);

                return default(T);
            }
            finally
            {
                // Cleanup failures are swallowed so they cannot replace the method's own result or
                // exception.
                try
                {
                    if (File.Exists(temporaryFile))
                    {
                        File.Delete(temporaryFile);
                    }
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Fetches the host-specific settings service on each call (this local variable hides the
        /// imported settingsService field) and returns its configuration object for the project.
        /// localFilesTestMode and currentDesign are passed through, and callers hand the result to
        /// the board service's apply and validation calls.
        /// </summary>
        private object GetApplicationSpecificDesignDataConfiguration(
            HostingApplicationType hostApplication, ProjectData project,
            bool localFilesTestMode = false, IDesignData currentDesign = null)
        {
            var settingsService = applicationSpecificServiceFactory.GetService<ISettingsService>(
                hostApplication, false);
            return settingsService.ApplicationSpecificDesignDataConfiguration(project, localFilesTestMode, currentDesign);
        }

        /// <summary>
        /// The parameterless DispatcherSynchronizationContext binds to
        /// Dispatcher.CurrentDispatcher, so the context targets whichever thread calls Initialize,
        /// and later posts and sends run on that thread's dispatcher.
        /// </summary>
        private void InitAutoTestClient()
        {
            uiContext = new DispatcherSynchronizationContext();
        }

        /// <summary>
        /// Runs one automated-test request. The first message item is JSON for an AT_TestRequest,
        /// and each dataset's projects are prepared and run one after another through RunProject,
        /// which blocks until each finishes. An empty item list, or a request that deserializes to
        /// null, ends the method at once. The client parameters PROJPATH:, WS: and PROJECT: are set
        /// before each run.
        /// </summary>
        private void ProcessATMessage(AutoTestCommonMessageEventArgs e)
        {
            if (e.Items.Count < 1)
            {
                return;
            }

            AT_TestRequest testRequest = JsonConvert.DeserializeObject<AT_TestRequest>(e.Items[0]);
            if (testRequest==null)
            {
                return;
            }

            autoTestService.AsClient().SetParameter("PROJPATH:", testRequest.Assembly);
            // projPath is the folder holding the Assembly path, and the same folder is cleaned
            // before every project.
            string projPath = Path.GetDirectoryName(testRequest.Assembly);
            foreach (var dataSet in testRequest.Datasets)
            {
                autoTestService.AsClient().SetParameter("WS:", dataSet.WS);
                foreach (var project in dataSet.Projects)
                {
                    try
                    {
                        // clean up the folder
                        if (Directory.Exists(projPath))
                        {
                            // Only files directly in the folder are deleted. Among the subfolders,
                            // only those whose names end in -EDM in any case are removed with
                            // their contents; for example, Board-edm goes and Models stays.
                            DirectoryInfo directoryInfo = new DirectoryInfo(projPath);
                            foreach (FileInfo file in directoryInfo.GetFiles())
                                file.Delete();
                            foreach (DirectoryInfo subDirectory in directoryInfo.GetDirectories())
                            {
                                if (subDirectory.Name.EndsWith("-EDM", StringComparison.InvariantCultureIgnoreCase))
                                    subDirectory.Delete(true);
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(projPath);
                        }
                    }
                    catch
                    {}
                    // Cleanup failures are dropped by the empty catch above, so the project still
                    // runs over whatever files remain.
                    autoTestService.AsClient().SetParameter("PROJECT:", project);
                    RunProject(e.Id, project, dataSet.Name, testRequest.Product);
                    // A dropped test client stops the remaining projects of this dataset, but the
                    // outer loop still moves on to the next dataset.
                    if (!autoTestService.AsClient().Connected())
                    {
                        break;
                    }
                }
            }

            // With QuitOnComplete the channel is closed and the host process is killed outright,
            // so nothing after this call runs.
            if (testRequest.QuitOnComplete)
            {
                this.autoTestService.CloseChannel(true);
                // Kill the host process
                Process.GetCurrentProcess().Kill(); 
            }
        }

        /// <summary>
        /// Marshals RunProjectAction onto another thread and blocks the calling thread until it
        /// finishes, using a manual-reset event that the action sets in its finally block. When
        /// uiContext exists the work is posted to it; otherwise an empty task is started and the
        /// action runs as its continuation on mainThreadTaskScheduler.
        /// </summary>
        private void RunProject(string id, string projectName, string datasetName, string product)
        {
            System.Threading.EventWaitHandle synchEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset);
            try
            {

                if (uiContext!=null)
                {
                    uiContext.Post(state => RunProjectAction(id, product, datasetName, projectName, synchEvent), null);
                }
                else
                {
                    Task.Factory.StartNew(() => { }).ContinueWith(x => RunProjectAction(id, product, datasetName, projectName, synchEvent), this.mainThreadTaskScheduler);
                }
            }
            catch
            {
                synchEvent.Set();
            }
            finally
            {
                // Blocks the calling thread until RunProjectAction sets the event on the UI
                // thread. Both branches marshal the work off this thread, so the wait ends only
                // when that action reaches its final Set call; if the post itself throws, the
                // catch sets the event so this wait still returns.
                synchEvent.WaitOne();
            }
            // After the action completes, a constant two-second pause passes before control
            // returns to the project loop in ProcessATMessage.
            Thread.Sleep(2000);
            return;
        }

        /// <summary>
        /// Builds one AT_Result for a project. It checks the project out in test mode, detects
        /// incoming changes, flattens the Changes of every change model into AT_ChangeItem records,
        /// closes the project and sends the result as JSON under the test id. Checkout and
        /// detection failures become error text, so a result is still sent when they fail.
        /// </summary>
        private void RunProjectAction(string id, string product, string datasetName, string projectName, EventWaitHandle synchEvent)
        {
            try
            {
            var testResult = new AT_Result
            {
                TestID = id,
                Workspace = this.autoTestService.AsClient().GetWorkspace(),
                Product = product,
                Dataset = datasetName,
                Project = projectName,
                Changes = new AT_ChangeItem[0]
            };
            // Errors accumulate as plain concatenated text, so a failed checkout message and an
            // exception message end up in this one string.
            string errors = "";
            var actionsData = new UserActionsData();
            try
            {
                // isMultiboard, linkOnly and initialPull are all passed as false; in test mode the
                // workspace and project are looked up by the names the test client reports, not
                // chosen in a dialog.
                if (this.CheckoutLocalProjectFromServer(actionsData, false, false, false))
                {
                    var changes = this.DetectIncomingDesignChanges(actionsData);
                    testResult.Changes = changes.SelectMany(x => x.Changes)
                                                .Select(ch => new AT_ChangeItem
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
                                                })
                                                .ToArray();
                    // Closing happens only on the success branch, after the project's changes have
                    // been copied into the result.
                    this.projectService.CloseCurrentProject();
                }
                else
                {
                    errors += "Could not find/checkout the project.";
                }
            }
            catch (Exception ex)
            {
                errors += ex.Message;
            }

            // The error text and the detail report are kept only when they are not blank. For
            // example, an empty error string with a non-empty report leaves Errors holding just
            // the report, and two blank entries leave an empty array.
            var messages = new List<string> { errors, this.errorHandlingService.CreateDetailReport() };
            testResult.Errors = messages.Where(s => s.Trim().Length > 0).ToArray();
            this.autoTestService.AsClient().SendMessage(id, new[] { JsonConvert.SerializeObject(testResult) });
            // DoEvents pumps pending window messages before the finally block releases the waiting
            // test thread.
            Application.DoEvents();
            }
            finally
            {
                // This must stay the last step: RunProject waits on this event, so it is set in
                // a finally block to release the automated test thread on every path.
                synchEvent.Set();
            }
        }

        /// <summary>
        /// Must be called before the other actions. It stores the configuration, resolves the
        /// board, multiboard, harness, server-connection and project services for
        /// configuration.HostApplication, and then creates the synchronization context on the
        /// calling thread.
        /// </summary>
        public void Initialize(CollaborationUiConfiguration configurationArg)
        {
            this.configuration = configurationArg;
            this.boardDesignService = this.applicationSpecificServiceFactory.GetService<IBoardDesignService>(
                this.configuration.HostApplication, false);
            this.multiboardDesignService = this.applicationSpecificServiceFactory.GetService<IMultiboardDesignService>(
                this.configuration.HostApplication, true);
            this.harnessDesignService = this.applicationSpecificServiceFactory.GetService<IHarnessDesignService>(
                this.configuration.HostApplication, true);
            this.serverConnectionService = this.applicationSpecificServiceFactory.GetService<IServerConnectionService>(
                this.configuration.HostApplication, false);
            this.projectService = this.applicationSpecificServiceFactory.GetService<IProjectService>(
                this.configuration.HostApplication, false);
            this.InitAutoTestClient();
        }

        /// <summary>
        /// Pairs the current project with a checked connection and returns null when there is no
        /// current project or no connection; each call refreshes the project's RepositoryID from
        /// the connection. raiseOnCancel is forwarded as the first argument of
        /// CheckConnectionStatus.
        /// </summary>
        public ServerEnvironment GetServerEnvironment(bool allowCreateNewProject = false, bool dontRequireProject = false, bool raiseOnCancel = false)
        {
            if (this.projectService.CurrentProject == null)
            {
                return null;
            }

            var connection = this.serverConnectionService.CheckConnectionStatus(raiseOnCancel, false);
            if (connection == null)
            {
                return null;
            }

            var project = this.projectService.CurrentProject;
            if (this.projectService.CurrentProject != null)
            {
                project.RepositoryID = connection.GetRepositoryId();
            }

            return new ServerEnvironment
            {
                Connection = connection,
                Project = project
            };
        }

        /// <summary>
        /// Works like the parameterless overload but for a given project, falling back to
        /// CurrentProject when project is null, and it checks the connection with both flags false.
        /// </summary>
        public ServerEnvironment GetServerEnvironment(ProjectData project)
        {
            var currentProject = project ?? projectService.CurrentProject;
            if (currentProject == null)
            {
                return null;
            }

            var connection = this.serverConnectionService.CheckConnectionStatus(false, false);
            if (connection == null)
            {
                return null;
            }

            currentProject.RepositoryID = connection.GetRepositoryId();

            return new ServerEnvironment
            {
                Connection = connection,
                Project = currentProject
            };
        }

        /// <summary>
        /// Checkout pcb project by internal design guid, projects list guid, and variant guid. 
        /// </summary>
        /// <param name="variantId">Can be null</param>
        public bool CheckoutPcbByManagedProjectGuid(string managedProjectGuid, ProjectData[] availableProjects, UiProgressData progressData, string variantId,
                                                    out string projectFullPath, bool isMBAproject = false)
        {
            // projectFullPath stays null on every failure path and is set only after a successful
            // checkout.
            projectFullPath = null; 
            // The id match ignores case, so "ABC" finds a project whose ID is "abc"; no match
            // returns false before any connection check.
            var projectToCheckout = availableProjects.FirstOrDefault(prj => prj.ID.Equals(managedProjectGuid, StringComparison.OrdinalIgnoreCase));
            if (projectToCheckout == null)
            {
                return false; 
            }
            var connection = this.serverConnectionService.CheckConnectionStatus(false, false);
            if (connection == null)
            {
                return false;
            }

            projectToCheckout.RepositoryID = connection.GetRepositoryId();

            // A null or empty variantId keeps whatever SelectedVariantId the project already
            // carries.
            if (!string.IsNullOrEmpty(variantId))
            {
                projectToCheckout.SelectedVariantId = variantId;
            }

            var actionResult = new UserActionsData();
            // This path passes isSubAssembly as true and initialPull as false; isMBAproject
            // decides whether the decal cache is cleared at the end of the checkout.
            if (CheckoutLocalPcbProjectFromServer(projectToCheckout, connection, actionResult, progressData, true, false, isMBAproject))
            {
                projectFullPath = projectToCheckout.ProjectFullPath; 
                return true;
            }
            return false; 
        }

        /// <summary>
        /// Checkout pcb project by internal design guid and projects list guid. 
        /// </summary>
        public bool CheckoutPcbByManagedProjectGuid(string managedProjectGuid, ProjectData[] availableProjects, UiProgressData progressData, out string projectFullPath)
        {
            // Delegates with variantId null and isMBAproject false.
            return CheckoutPcbByManagedProjectGuid(managedProjectGuid, availableProjects, progressData, null, out projectFullPath); 
        }

        /// <summary>
        /// Lets the user, or the test client, pick a server project, checks the license, and runs
        /// the checkout for its ProjectType inside a progress operation. result and
        /// secondStageScheduled are written by the progress action and read after ShowProgress
        /// returns. actionsData.Environment is cleared first and set only when the result is true,
        /// so a non-null Environment afterwards means the checkout returned true.
        /// </summary>
        public bool CheckoutLocalProjectFromServer(UserActionsData actionsData, bool isMultiboard, bool linkOnly, bool initialPull)
        {
            actionsData.Environment = null;

            // Test mode is read once here; it replaces the selection dialog with name lookups
            // against the test client.
            bool isTestMode = this.autoTestService?.IsEnabled() ?? false;

            var connection = this.serverConnectionService.CheckConnectionStatus(false, false);
            if (connection == null)
            {
                return false;
            }

            ProjectData selectedProject = null;
            if (isTestMode)
            {
                // The workspace is located by exact name among connection.Workspaces. When it is
                // absent the checkout returns false; otherwise the service reconnects to that
                // workspace's index before listing projects.
                if (connection.Workspaces.Select(ws => ws.Name).ToList().FindIndex(x => x.Equals(this.autoTestService.AsClient().GetWorkspace())) < 0)
                {
                    return false;
                }

                this.connectionService.ReconnectToWorkspace(
                    connection.Workspaces.Select(ws => ws.Name)
                              .ToList()
                              .FindIndex(x => x.Equals(this.autoTestService.AsClient().GetWorkspace())));
                // The project is matched by exact Name; no match leaves selectedProject null, and
                // the check below returns false.
                ProjectData[] availableProjects = this.projectService.GetAvailableProjects(connection);
                selectedProject =
                    availableProjects.Where(prj => prj.Name.Equals(this.autoTestService.AsClient().GetProject()))
                                     .FirstOrDefault();
            }
            else
            {
                selectedProject = this.projectService.SelectProjectUi(connection, null, false, isMultiboard);
            }

            if (selectedProject == null)
            {
                return false;
            }

            selectedProject.RepositoryID = connection.GetRepositoryId();

            var uiProgressData = new UiProgressData();
            // The log is cleared so that the warnings and errors tested after the progress run
            // come only from this checkout.
            errorHandlingService.ClearLog();
            var result = false;
            connection = this.serverConnectionService.CheckConnectionStatus(true, false);
            // A license refusal throws AppLicenseException before any download. The ECAD host gets
            // a link-only error, and other hosts get the ProjectNeedsApp text with the
            // PleaseAddTheApp link; the later license checks follow the same two shapes.
            if (!this.projectService.IsPullPushActionAvailableByLicense(selectedProject, null))
            {
                if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad)
                {
                    throw new AppLicenseException(message: "",
                                                  additionalMessage: null,
                                                  link: null,
                                                  linkErrorOnly: true);
                }
                else
                {
                    throw new AppLicenseException(message:        "",
                                                  additionalMessage:    LocalizedStrings.ProjectNeedsApp,
                                                  link:           LocalizedStrings.PleaseAddTheApp,
                                                  linkErrorOnly: false);
                }
            }
            errorHandlingService.Logger.Info("Checking out project " + selectedProject.Name + " (" + selectedProject.ID + ")");
            // Only the harness checkout can set this flag; when it ends up true, the error popup
            // below is skipped.
            var secondStageScheduled = false;
            var progressVM = new ProgressVM(uiProgressData, false)
            {
                OperationDescription = LocalizedStrings.CreatingPcbAssembly,
                OperationAction = () =>
                {
                    // Document notifications are suspended for the whole pull and turned back on
                    // after ShowProgress returns.
                    documentService.DocumentNotificationsSuspended = true;
                    uiService.ExceptionBarrier(() =>
                    {
                        // Any type other than Mba and Harness, Pcb included, takes the PCB path
                        // with isSubAssembly false.
                        switch (selectedProject.ProjectType)
                        {
                            case ProjectType.Mba:
                                result = CheckoutLocalMbaProjectFromServer(selectedProject, connection, actionsData,
                                                   uiProgressData, linkOnly, initialPull);
                                break;
                            case ProjectType.Harness:
                                result = CheckoutLocalHarnessProjectFromServer(selectedProject, connection, actionsData,
                                                   uiProgressData, linkOnly, initialPull, out secondStageScheduled);
                                break;
                            default:
                                result = CheckoutLocalPcbProjectFromServer(selectedProject, connection, actionsData,
                                                   uiProgressData, isSubAssembly: false, initialPull: initialPull, isMBAproject: false);
                                break;
                        }
                    }, false);
                }
            };

            uiService.ShowProgress(progressVM);
            documentService.DocumentNotificationsSuspended = false;

            // Collected warnings and errors are shown without clearing the log, and only outside
            // test mode; DoEvents then pumps the UI before the view is updated.
            if (!secondStageScheduled && errorHandlingService.WarningsAndErrors.Any())
            {
                if (this.autoTestService?.IsEnabled() != true)
                {
                    this.ShowCurrentErrors(false);

                    System.Windows.Forms.Application.DoEvents();
                }
            }
            // UpdateView runs for the selected project whether or not the checkout succeeded.
            this.documentService.UpdateView(selectedProject);
            actionsData.Environment = result
                                          ? new ServerEnvironment {Connection = connection, Project = selectedProject}
                                          : null;
            return result;
        }

        /// <summary>
        /// Pulls the pinned or latest PCB revision, resolves which variant to use, checks the
        /// project out locally and applies the pulled design onto an empty board. It returns false
        /// when the user backs out or a precondition fails, and throws on a missing design or a
        /// missing license. The applied change list is also reported to the server on a background
        /// task, and the results are stored in actionResult.
        /// </summary>
        private bool CheckoutLocalPcbProjectFromServer(
            ProjectData project, ServerConnectionData connection, UserActionsData actionResult,
            UiProgressData uiProgressData, bool isSubAssembly = false, bool initialPull = false, bool isMBAproject = false)
        {
            uiProgressData.StartNewProgress(LocalizedStrings.Pulling, 5);

            this.settingsService.UpdateSettingsByAllowedFeatures(this.serverConnectionService);

			// The cache is built once and shared by the import, the change detection and the board
			// apply, so all three read the same settings object.
			var designCache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
            uiProgressData.Update(LocalizedStrings.PullingRevisionFromServer, true);
            // A revision pinned in project.SpecificRevision wins; otherwise the last good revision
            // of the opposite domain is fetched with initialPull passed on, and its out values are
            // not used.
            var latestDesignRevision = project.SpecificRevision ??
                                       this.repositoryService.GetLastGoodRevision(
                                                                                  connection, project.ID,
                                                                                  OppositeDomain, initialPull, out var issueDescriptors,
                                                                                  out var lastRevision, out var statusCode);
            // With no revision, test mode logs the no-design message and returns false, while
            // interactive mode throws it as an InformationMessageException.
            if (latestDesignRevision == null)
            {
                var message = string.Format(LocalizedStrings.NoDesign0Side, GetDomainDisplayName(this.OppositeDomain));
                if (this.autoTestService?.IsEnabled() ?? false)
                {
                    this.errorHandlingService.LogError(message);
                    return false;
                }

                throw new InformationMessageException(message);
            }

            uiProgressData.Update(LocalizedStrings.CheckoutProjectToLocal);
            // The acknowledgement timestamp is set to the revision's time before the download is
            // attempted.
            project.LastChangeNotificationAcknowledgement = latestDesignRevision.Timestamp;

            // Pulling to initialize repository in case of local project not under version control
            uiProgressData.Update(LocalizedStrings.PullingDesignFromServer, true);
            IDesignData latestDesignFromRepo = PullDesignData<IDesignData>(latestDesignRevision, connection, designCache);
            if (latestDesignFromRepo == null)
            {
                throw new InformationMessageException(String.Format(LocalizedStrings.NoDesign0Side,
                                                                    GetDomainDisplayName(OppositeDomain)));
            }

            // Generated properties are added to the pulled design before the license check that
            // inspects it and before change detection.
            new PropertyGenerator(this.errorHandlingService, this.localSettings).UpdateDesignWithGeneratedProperties(latestDesignFromRepo);

            // The license is checked a second time, now against the pulled design, and fails the
            // same two ways as in CheckoutLocalProjectFromServer.
            if (!this.projectService.IsPullPushActionAvailableByLicense(project, latestDesignFromRepo))
            {
                if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad)
                {
                    throw new AppLicenseException(message: "",
                                                  additionalMessage: null,
                                                  link: null,
                                                  linkErrorOnly: true);
                }
                else
                {
                    throw new AppLicenseException(message: "",
                                                  additionalMessage: LocalizedStrings.ProjectNeedsApp,
                                                  link: LocalizedStrings.PleaseAddTheApp,
                                                  linkErrorOnly: false);
                }
            }

            // Analytics are skipped in test mode; the component-placement and rigid-flex events
            // are counted only when recognition is enabled or the design is multi-region.
            if (this.autoTestService?.IsEnabled() != true)
            {
                this.analyticsService.TrackEvent("CoDesigner.Pull");
                if (designCache.EnableComponentsRecognition)
                {
                    this.analyticsService.TrackEvent("CoDesigner.Pull.ComponentPlacement");
                }
                if (Melnotro.Designer.Mechatronic.MultiRegionUtilities.IsMultiRegion(latestDesignFromRepo))
                {
                    this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.RigidFlex" : "CoDesigner.ECAD.Pull.RigidFlex");
                }
            }

            // The local side is an empty BoardDesignData built here, so detection compares the
            // pulled design against a board with no components, holes, cutouts or areas.
            var currentDesign = new BoardDesignData(new List<BoardComponentType>(), new List<BoardHole>(),
                                                    new List<BoardCutout>(), new List<BoardArea>(), 
                                                    this.configuration.BoardDataCaseSensitive, 
                                                    this.errorHandlingService, false
                                                   );

            var applicationSpecialDesignConfig =
                this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, project, false);
            // CurrentDesignData is null because no local design exists yet; the context goes back
            // to the caller through actionResult.
            var indicationContext = new IndicationContext
            {
                CurrentDesignData = null,
                NewDesignData = latestDesignFromRepo,
                Project = project
            };

            // Default variant.
            BoardVariant defaultVariant = null;

            // We have enough info that the design have atleast one variant - a variant on server, a Default.
            if (latestDesignFromRepo.Variants?.Variants != null && latestDesignFromRepo.Variants.Variants.Any())
            {
                // Legacy variants collection.
                if (latestDesignFromRepo.Variants.IsLegacyVariantsCollection)
                {
                    // A legacy collection is matched by the variant's Description against the
                    // design's DesignVariantName; no match leaves defaultVariant null, which then
                    // takes the no-variants branch below.
                    defaultVariant = latestDesignFromRepo.Variants.Variants.FirstOrDefault(variant =>
                        variant.Description == latestDesignFromRepo.DesignVariantName);
                }
                // New multiboard variants collection.
                else
                {
                    // Variants is Default.
                    if (project.SelectedVariantId == "000000000000000000000000000000000")
                    {
                        defaultVariant = null; // Pull shall set default variant when null is passed.
                    }
                    // Other variant.
                    else
                    {
                        if (!string.IsNullOrEmpty(project.SelectedVariantId))
                        {
                            // A saved id is looked up by UniqueId; an id that no longer exists in
                            // the collection falls through to the selection step.
                            defaultVariant = latestDesignFromRepo.Variants.Variants.FirstOrDefault(variant => variant.UniqueId == project.SelectedVariantId);
                        }

                        // Project does not have saved variant ID. Ask user, to select variant
                        if (defaultVariant == null)
                        {
                            // Test mode takes the first listed variant; interactively, a cancelled
                            // dialog returns false before anything has been checked out.
                            if (this.autoTestService?.IsEnabled() ?? false)
                            {
                                defaultVariant = latestDesignFromRepo.Variants.Variants.FirstOrDefault();
                            }
                            else if (!uiService.ShowSelectVariantDialog(latestDesignFromRepo.Variants,
                                                                        latestDesignFromRepo.DesignVariantId,
                                                                        out defaultVariant))
                            {
                                return false;
                            }
                        }
                    }
                }
                
                // Apply variant and variants ID to the project. Empty variant is null.
                if (defaultVariant == null)
                {
                    // A null variant becomes a placeholder that carries only a description, so the
                    // detection context below still has text, and the variant ids and names are
                    // cleared on both the project and the pulled design.
                    defaultVariant = new BoardVariant { Description = LocalizedStrings.NoVariationsVariant };
                    project.SelectedVariantId = null;
                    project.SelectedVariantName = null;
                    latestDesignFromRepo.DesignVariantId = null;
                    latestDesignFromRepo.DesignVariantName = null;
                }
                else
                {
                    // Otherwise the chosen variant's UniqueId and Name are written to both the
                    // project and the pulled design, so the two agree.
                    project.SelectedVariantId = defaultVariant.UniqueId;
                    project.SelectedVariantName = defaultVariant.Name;
                    latestDesignFromRepo.DesignVariantId = defaultVariant.UniqueId;
                    latestDesignFromRepo.DesignVariantName = defaultVariant.Name;
                }
            }

            // When the pulled design lists no variants, the block above is skipped and the
            // project's saved variant fields are left as they were. The component-count check can
            // still send the user to settings and return false here.
            if (!this.CheckSafePullComponentsAmount(latestDesignFromRepo))
            {
                return false;
            }

            if (!this.projectService.ResolveOneProjectLocalMap(project))
            {
                return false;
            }

            // CheckoutProject runs only after the component-count check and
            // ResolveOneProjectLocalMap have both passed.
            this.projectService.CheckoutProject(project, latestDesignFromRepo);

            uiProgressData.Update(LocalizedStrings.DetectionChanges);

            // The first argument is true on this checkout path; DetectIncomingDesignChangesPcb
            // passes false unless its variant dialog was used. The variant description and id fall
            // back to empty strings.
            var context = new ChangeDetectionContext(
                                                     true,
                                                     defaultVariant?.Description ?? string.Empty,
                                                     defaultVariant?.UniqueId ?? string.Empty,
                                                     this.serverConnectionService.DoesVaultSupportMCADAdvancedHistory(connection)
                                                    );

            var changeItems = this.designChangeDetectionService.DetectDesignChanges(
                                                                               latestDesignFromRepo, currentDesign,
                                                                                    designCache, context);

            uiProgressData.Update(LocalizedStrings.ApplyingChanges__);

            // The change-application record is tied to the pulled revision through its ID and
            // carries an empty comment.
            var changesApoplication = new ChangeApplication
            {
                CollaborationGuid = latestDesignRevision.ID,
                Comment = ""
            };

            // This is a deferred LINQ query over changeItems, so its items are built whenever it
            // is enumerated, which can be on the background task below.
            var changesApplicationResultsItems = changeItems.Select(c => new ChangeApplicationItem
            {
                ChangeType = c.ChangeType,
                Comment = c.Comment,
                ObjectId = c.ObjectType + ": " + c.ObjectName,
                State = "Applied"
            });

            // Reporting runs as an unawaited Task.Run, so the board apply below does not wait for
            // it, and any failure inside it is not observed here. A notification is sent only when
            // the server returns a non-empty application id.
            Task.Run(() =>
            {
                string changeApplicationGuid = this.repositoryService.PutApplyChanges(connection, project, changesApoplication, changesApplicationResultsItems);
                if (!string.IsNullOrEmpty(changeApplicationGuid))
                {
                    ChangeApplicationNotification notificationBody = new ChangeApplicationNotification()
                    {
                        ChangeApplicationGuid = changeApplicationGuid,
                        CollaborationGuid = changesApoplication.CollaborationGuid,
                        ProjectGuid = project.ID
                    };
                    this.notificationService.SendNotification(NotificationMessage.CreateNotificationMessage(project.ID, StringUtilities.Serialize(notificationBody)));
                }
            });

            // Applies every detected change to the host board; isSubAssembly comes from the
            // caller, and true is passed as the final argument.
            this.boardDesignService.ApplyChangesToBoard(applicationSpecialDesignConfig, 
                                                        latestDesignFromRepo, changeItems, designCache, isSubAssembly,
                                                        uiProgressData, true);

            this.boardDesignService.ClearDownloadedProjectModelsData(RegistryUtils.NotDeleteCachedDecals);

            // Components dropped by the height settings are reported after the apply in a blocking
            // message box, counted one by one; for example, two types holding 3 and 4 components
            // report 7.
            var componentTypesNotPassingByHeight = latestDesignFromRepo.GetComponentTypesNotPassingByHeight(settingsService, measurementUnitsService);
            if (componentTypesNotPassingByHeight.Any())
            {
                MessageBox.Show(
                                string.Format(LocalizedStrings.MessageComponentsWhereIgnoredByHeight, componentTypesNotPassingByHeight.SelectMany(f => f.Components).Count()),     
                                PlatformStrings.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }

            // The pulled design, its revision timestamp, the empty baseline and the indication
            // context go back to the caller through actionResult.
            actionResult.LatestDesignFromRepo = latestDesignFromRepo;
            actionResult.LatestDesignFromRepoTimeStamp = latestDesignFromRepo != null
                                                             ? latestDesignRevision.Timestamp
                                                             : DateTime.MinValue;
            actionResult.CurrentDesign = currentDesign;
            actionResult.CurrentIndicationBoardContext = indicationContext;
            // OnInitialPullFinished runs before the decal cache is cleared; calls flagged
            // isMBAproject keep that cache.
            this.projectService.OnInitialPullFinished(connection, project);
            if (!isMBAproject)
            {
                this.boardDesignService.ClearCachedBoardDesignDecals(RegistryUtils.NotDeleteCachedDecals);
            }

            return true;
        }

        /// <summary>
        /// Acts only on the MCAD host. It counts the components whose types pass the height filter
        /// and, when the count exceeds the board service's threshold, asks the user. The answer
        /// ReduceComponentsAmount opens settings, when available, and returns false; any other
        /// answer, null included, lets the pull go on. For example, a threshold of 500 with 620
        /// passing components shows the question, while exactly 500 does not.
        /// </summary>
        private bool CheckSafePullComponentsAmount(IDesignData designData)
        {
            if (hostingEnvironmentService.HostApp == HostingApplicationType.Mcad)
            {
                int passingComponentsAmount = designData.GetComponentTypesPassingByHeight(settingsService, measurementUnitsService)
                                                        .SelectMany(type => type.Components)
                                                        .Count();
                if (passingComponentsAmount > boardDesignService.SafePullComponentsAmountTreshold)
                {
                    ComponentsAmountQuestionResult? result = uiService.ShowComponentsAmountQuestionUi(passingComponentsAmount);
                    if (result == ComponentsAmountQuestionResult.ReduceComponentsAmount)
                    {
                        settingsUiService?.ShowSettingsUi();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks out a harness project onto an empty HarnessDesign. Unless linkOnly is set, it
        /// pulls and diffs the pinned or latest revision, then lets the harness service apply the
        /// changes and report through secondStageScheduled. Unlike the PCB path, CheckoutProject
        /// runs before the pull, and a missing revision is logged and returns false instead of
        /// throwing.
        /// </summary>
        private bool CheckoutLocalHarnessProjectFromServer(
            ProjectData project, ServerConnectionData connection, UserActionsData actionResult,
            UiProgressData uiProgressData, bool linkOnly, bool initialPull, out bool secondStageScheduled)
        {
            secondStageScheduled = false;

            uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true);

            // Empty so far
            var currentDesign = new HarnessDesign();
            var applicationSpecialDesignConfig =
                this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, project, false);
            if (this.autoTestService?.IsEnabled() != true)
            {
                this.analyticsService.TrackEvent("CoDesigner.Pull");
                this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.Harness" : "CoDesigner.ECAD.Pull.Harness");
            }
            uiProgressData.Update(LocalizedStrings.ApplyingChanges__);

            if (!this.projectService.ResolveOneProjectLocalMap(project))
            {
                return false;
            }

            this.projectService.CheckoutProject(project);

            var changes = new List<DesignChangeItemsViewModel>();
            IHarnessDesign latestDesign = null;
            ChangeApplication changesApplication = null;
            var designCache =
                new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
            
            // In case of an empty design, there is no reason to fill changes from server
            if (!linkOnly)
            {
                var latestDesignRevision = project.SpecificRevision ??
                              this.GetLatestDesignRevision(
                                                           this.GetOppositeDomain(
                                                                                  this.configuration
                                                                                      .RepositoryDomain),
                                                           new ServerEnvironment {Connection = connection, Project = project});
                // A missing revision logs the no-design message for the opposite domain and
                // returns false, after CheckoutProject has already run.
                if (latestDesignRevision == null)
                {
                    string message = String.Format(LocalizedStrings.NoDesign0Side,
                                                   GetDomainDisplayName(this.GetOppositeDomain(
                                                                            this.configuration
                                                                                .RepositoryDomain)));
                    this.errorHandlingService.LogError(message);
                    return false;
                }

                this.settingsService.UpdateSettingsByAllowedFeatures(this.serverConnectionService);

                changesApplication = new ChangeApplication
                {
                    CollaborationGuid = latestDesignRevision.ID,
                    Comment = ""
                };

                latestDesign =
                    this.PullDesignData<IHarnessDesign>(
                        latestDesignRevision, connection, designCache);

                // The acknowledgement timestamp is taken from the revision once the pull has been
                // attempted, before change detection.
                project.LastChangeNotificationAcknowledgement = latestDesignRevision.Timestamp;

                uiProgressData.Update(LocalizedStrings.DetectionChanges);
                changes = this.designChangeDetectionService.DetectHarnessDesignChanges(latestDesign, currentDesign, designCache);
            }

            // With linkOnly set, changes stays the empty list, so the reported items are empty and
            // changesApplication stays null.
            var changesApplicationResultsItems = changes.Select(c => new ChangeApplicationItem
            {
                ChangeType = c.ChangeType,
                Comment = c.Comment,
                ObjectId = c.ObjectType + ": " + c.ObjectName,
                State = "Applied"
            });

        // The same unawaited reporting as on the PCB path, sending a notification only for a
        // non-empty application id.
        Task.Run(() =>
            {
                string changeApplicationGuid = this.repositoryService.PutApplyChanges(connection, project, changesApplication, changesApplicationResultsItems);
                if (!string.IsNullOrEmpty(changeApplicationGuid))
                {
                    ChangeApplicationNotification notificationBody = new ChangeApplicationNotification()
                    {
                        ChangeApplicationGuid = changeApplicationGuid,
                        CollaborationGuid = changesApplication.CollaborationGuid,
                        ProjectGuid = project.ID
                    };
                    this.notificationService.SendNotification(NotificationMessage.CreateNotificationMessage(project.ID, StringUtilities.Serialize(notificationBody)));
                }
            });

            // The empty current design and an empty list of not-accepted changes are passed;
            // secondStageScheduled is filled by the harness service and flows back to
            // CheckoutLocalProjectFromServer.
            this.harnessDesignService.ApplyChanges(project, currentDesign, latestDesign, changes, designCache,
                                                   new List<DesignChangeItemsViewModel>(), out secondStageScheduled, uiProgressData);
            actionResult.CurrentDesign = currentDesign;
            return true;
        }

        /// <summary>
        /// Checks out a multiboard project onto an empty design from the factory. Unless linkOnly
        /// is set, it fetches the last good revision without consulting project.SpecificRevision,
        /// pulls it, loads server child projects on MCAD hosts and diffs against the empty design.
        /// The multiboard service then applies the result with no defined board paths or variants,
        /// and this path has no local mapping or CheckoutProject step.
        /// </summary>
        private bool CheckoutLocalMbaProjectFromServer(
            ProjectData project, ServerConnectionData connection, UserActionsData actionResult,
            UiProgressData uiProgressData, bool linkOnly, bool initialPull)
        {
            uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true);

            var currentDesign = this.multiboardObjectsFactory.CreateEmptyDesign();
            var applicationSpecialDesignConfig =
                this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, project, false);
            if (this.autoTestService?.IsEnabled() != true)
            {
                this.analyticsService.TrackEvent("CoDesigner.Pull");
                this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.Multiboard" : "CoDesigner.ECAD.Pull.Multiboard");
            }
            uiProgressData.Update(LocalizedStrings.ApplyingChanges__);

            var changes = new List<DesignChangeItemsViewModel>();
            IMbaDesignData latestDesign = null;
            if (!linkOnly)
            {
                var latestDesignRevision =
                    this.GetLatestDesignRevision(
                                                 this.GetOppositeDomain(this.configuration.RepositoryDomain),
                                                 new ServerEnvironment {Connection = connection, Project = project});
                if (latestDesignRevision == null)
                {
                    string message = String.Format(LocalizedStrings.NoDesign0Side,
                                                   GetDomainDisplayName(this.GetOppositeDomain(
                                                                            this.configuration
                                                                                .RepositoryDomain)));
                    this.errorHandlingService.LogError(message);
                    return false;
                }

                this.settingsService.UpdateSettingsByAllowedFeatures(this.serverConnectionService);
                var designCache =
                    new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);

                latestDesign =
                    this.PullDesignData<IMbaDesignData>(
                        latestDesignRevision, connection, designCache);

                var childProjects = this.GetServerChildProjectsForMba(project);

                uiProgressData.Update(LocalizedStrings.DetectionChanges);
                changes = this.designChangeDetectionService.DetectMbaDesignChanges(latestDesign,
                                                                                    (IMbaDesignData) currentDesign,
                                                                                    designCache,
                                                                                    childProjects);
            }

            // With linkOnly set, latestDesign is null and changes is empty, so the multiboard
            // service receives only the empty design.
            this.multiboardDesignService.ApplyChanges(project, currentDesign, latestDesign, changes,
                                                       null, null, uiProgressData);

            actionResult.CurrentDesign = currentDesign;

            return true;
        }

        /// <summary>
        /// Adds warnings, with a link to the application page, for features a design uses that the
        /// account lacks. On MCAD it inspects oldDesign for components using their own 3D body
        /// while component recognition is on. On ECAD it inspects newDesign for the same condition
        /// and for board areas, and does nothing when newDesign is null. Each check tests the named
        /// feature with IsFeatureAllowed.
        /// </summary>
        private void AddLicenseWarningsAsNeeded(ServerSettingsLazyCache serverSettingsLazyCache, IDesignData oldDesign, IDesignData newDesign = null)
        {
            // MCAD
            if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Mcad)
            {
                if (serverSettingsLazyCache.EnableComponentsRecognitionRaw 
                    && oldDesign.ComponentTypes.Any(ct => ct.Components.Any(c => c.IsMcadUsesOwn3dBody)) 
                    && !this.connectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_CompPlacement"))
                {
                    this.errorHandlingService.LogWarning(
                                                         LocalizedStrings
                                                             .CompRecognitionAppNeeded,
                                                         default(LogEntry.LogType),
                                                         null,
                                                         connectionService.GetApplicationUrl,
                                                         LocalizedStrings.GetApp);
                }
            }

            // PCB
            if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad && newDesign != null)
            {
                if (serverSettingsLazyCache.EnableComponentsRecognitionRaw 
                    && newDesign.ComponentTypes.Any(ct => ct.Components.Any(c => c.IsMcadUsesOwn3dBody))
                    && !this.connectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_CompPlacement"))
                {
                    this.errorHandlingService.LogWarning(
                                                         LocalizedStrings
                                                             .CompRecognitionSubscrNeeded,
                                                         default(LogEntry.LogType),
                                                         null,
                                                         connectionService.GetApplicationUrl,
                                                         LocalizedStrings.LearnMore);
                }

                // Any board area in the new design triggers this warning when its feature is not
                // allowed.
                if (newDesign.BoardAreas.Any() && 
                    !this.connectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_Keepout_Room"))
                {
                    this.errorHandlingService.LogWarning(LocalizedStrings.RoomKeepsSubscrNeeded, 
                                                         default(LogEntry.LogType),
                                                         null,
                                                         connectionService.GetApplicationUrl,
                                                         LocalizedStrings.LearnMore);
                }
            }
        }

        /// <summary>
        /// Reads the open board in local-files test mode and exports it to a file the user picks,
        /// or to a new temporary file when autonomous is "true". The chosen path is added to
        /// actionsData.Parameters as export_file_name. With a GUI the work runs under a progress
        /// dialog; otherwise it runs directly on the calling thread.
        /// </summary>
        public void ExportToTestFiles(UserActionsData actionsData)
        {
            string val;
            // Only the exact value "true" for autonomous turns the GUI off; a missing key or
            // "True" keeps dialogs. Without a GUI, uiProgressData stays null, hence the ?. where
            // it is used.
            bool allowGUI = !actionsData.Parameters.TryGetValue("autonomous", out val) || !val.Equals("true");
            UiProgressData uiProgressData = allowGUI ? new UiProgressData() : null;
            Action action = () =>
                            {
                                // Trying to export the existing design
                                string destFileName;
                                if (allowGUI)
                                {
                                    var saveFileDialog = new SaveFileDialog();
                                    // Cancelling the save dialog ends the action with no file
                                    // written and no parameter added.
                                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                                    {
                                        return;
                                    }

                                    destFileName = saveFileDialog.FileName;
                                }
                                else
                                {
                                    destFileName = Path.GetTempFileName();
                                }

                                // exportComponentModels is true only when export_3d_models is
                                // exactly "false", and the configuration negates it, so "false"
                                // turns model export off while any other or missing value leaves
                                // it on.
                                bool exportComponentModels =
                                    actionsData.Parameters.TryGetValue("export_3d_models", out val) && val.Equals("false");
                                settingsService.UpdateSettingsByAllowedFeatures(serverConnectionService);
                                var designCache = new ServerSettingsLazyCache(this.serverSettingsService,
                                                                              this.serverConnectionService, this.errorHandlingService);
                                // Without an environment, a new ProjectData with an empty ID and
                                // the Name TestProject supplies the host-specific configuration.
                                var designDataConfiguration = new DesignDataConfiguration
                                                              {
                                                                  Export3DBodyModelsToFolder = !exportComponentModels,
                                                                  ApplicationSpecificConfiguration =
                                                                      GetApplicationSpecificDesignDataConfiguration(
                                                            this.configuration.HostApplication,
                                                            actionsData.Environment?.Project ?? new ProjectData() { ID="", Name= "TestProject" }),
                                                                  LocalFilesTestMode = true
                                                              };
                                actionsData.CurrentDesign = boardDesignService.GetDesignData(designDataConfiguration, 
                                                                                             designCache, uiProgressData);
                                // When no board design can be read, the action returns, showing a
                                // warning only when a GUI is present.
                                if (actionsData.CurrentDesign == null)
                                {
                                    if (allowGUI)
                                    {
                                        uiService.ShowWarning(LocalizedStrings.NoBoardDesignOpen, string.Empty);
                                    }

                                    return;
                                }

                                actionsData.Parameters.Add("export_file_name", destFileName);
                                using (
                                    var fileStream = new FileStream(destFileName, FileMode.Create,
                                                                    FileAccess.Write))
                                {
                                    uiProgressData?.Update(LocalizedStrings.ExportingData, true);
                                    // The null third argument is passed straight to ExportDesign;
                                    // the using block closes the stream whether the export returns
                                    // or throws.
                                    designExportService.ExportDesign(
                                                                     actionsData.CurrentDesign as IDesignData, fileStream, null);
                                }
                            };
            if (allowGUI)
            {
                var progressVM = new ProgressVM(uiProgressData, false)
                                 {
                                     OperationDescription = LocalizedStrings.SavingDesign,
                                     OperationAction = action
                                 };
                uiService.ShowProgress(progressVM);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Imports a design file as the incoming design and compares it with the host's current
        /// board in local-files test mode. Interactively, it picks the file in a dialog and applies
        /// all changes when the host gives back no board. Autonomously, it reads import_file_name,
        /// writes the change list to a temporary file named in export_file_name and stores the
        /// changes in actionsData.Changes. The outputs are copied to actionsData only when
        /// ExceptionBarrier returns true.
        /// </summary>
        public bool CheckoutFromTestFiles(UserActionsData actionsData)
        {
            string val;
            // The same autonomous rule as in ExportToTestFiles: only "true" disables dialogs and
            // progress.
            bool allowGUI = !actionsData.Parameters.TryGetValue("autonomous", out val) || !val.Equals("true");
            UiProgressData uiProgressData = allowGUI ? new UiProgressData() : null;
            IDesignData importedDesign = null;
            IDesignData currentDesign = null;
            IndicationContext indicationBoardContext = null;
            bool result = false;
            Action action =
                () => result = uiService.ExceptionBarrier(
                    () =>
                    {
                        string fileToCheckout;
                        if (allowGUI)
                        {
                            var openFileDialog = new OpenFileDialog();
                            if (openFileDialog.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            fileToCheckout = openFileDialog.FileName;
                        }
                        else
                        {
                            // A missing import_file_name leaves fileToCheckout null, and the next
                            // check turns that into an early return.
                            actionsData.Parameters.TryGetValue("import_file_name", out fileToCheckout);
                        }

                        if (string.IsNullOrEmpty(fileToCheckout))
                        {
                            return;
                        }

                        settingsService.UpdateSettingsByAllowedFeatures(serverConnectionService);
                        var designCache = new ServerSettingsLazyCache(this.serverSettingsService,
                                                                      this.serverConnectionService, this.errorHandlingService);
                        using (
                            var inputFileStream = new FileStream(fileToCheckout, FileMode.Open,
                                                                 FileAccess.Read))
                        {
                            importedDesign = designImportService.ImportDesign(
                                inputFileStream, new DataImportContext(), designCache);
                        }

                        bool exportComponentModels = actionsData.Parameters.TryGetValue("export_3d_models", out val) &&
                                                 val.Equals("false");
                        // Unless model export is turned off with "false", each imported 3D model
                        // is pointed at the Component Models folder beside the input file. For
                        // example, input C:\t\board.xml with LocalTestFileName r1.step becomes
                        // C:\t\Component Models\r1.step; without a LocalTestFileName, the display
                        // name cleaned of illegal path characters plus the file extension is used.
                        if (!exportComponentModels)
                        {
                            foreach (
                                var board3DModelData in
                                    importedDesign.GetAll3dBodyModels(true))
                            {
                                board3DModelData.ModelFilePath = Path.Combine(
                                    Path.GetDirectoryName(fileToCheckout),
                                    "Component Models",
                                    board3DModelData.LocalTestFileName != null
                                        ? board3DModelData.LocalTestFileName
                                        : FileUtils.RemoveIllegalPathChars(
                                            board3DModelData.ModelDisplayName, false,
                                            false) +
                                          board3DModelData.ModelFileExtension);
                            }
                        }

                        if (allowGUI)
                        {
                            uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true);
                        }

                        // The design already in actionsData, if any, is the baseline for the GUI
                        // comparison; otherwise an empty board is used. It is also passed to the
                        // host configuration as the current design.
                        var loadedDesign = actionsData.CurrentDesign;
                        if (loadedDesign == null)
                        {
                            loadedDesign = new BoardDesignData(new List<BoardComponentType>(),
                                                               new List<BoardHole>(),
                                                               new List<BoardCutout>(),
                                                               new List<BoardArea>(),
                                                               configuration
                                                                   .BoardDataCaseSensitive,
                                                               errorHandlingService, false);
                        }

                        var applicationSpecificConfig =
                            GetApplicationSpecificDesignDataConfiguration(
                                                                          this.configuration.HostApplication,
                                                                          new ProjectData() { ID = "", Name = "TestProject" },
                                                                          true, loadedDesign as IDesignData);
                        // currentDesign is what the host board service reads back now; the GUI
                        // branch below tests it for null.
                        currentDesign = boardDesignService.GetDesignData(new DesignDataConfiguration
                                                                         {
                                                                             Export3DBodyModelsToFolder =
                                                                                 !exportComponentModels,
                                                                             ApplicationSpecificConfiguration =
                                                                                 applicationSpecificConfig,
                                                                             LocalFilesTestMode = true
                                                                         }, designCache);

                        if (allowGUI)
                        {
                            indicationBoardContext = new IndicationContext
                                                     {
                                                         Project = null,
                                                         CurrentDesignData = null,
                                                         NewDesignData = importedDesign
                                                     };
                            uiProgressData.Update(LocalizedStrings.DetectionChanges, true);
                        }

                        if (allowGUI)
                        {
                            // The GUI branch diffs the import against loadedDesign and applies the
                            // changes only when the host gave back no board, returning right
                            // after; when a board exists, the detected list is not used here.
                            var detectedChanges =
                                designChangeDetectionService.DetectDesignChanges(
                                    importedDesign, loadedDesign as IDesignData, designCache);

                            if (currentDesign == null)
                            {
                                boardDesignService.ApplyChangesToBoard(
                                    applicationSpecificConfig, importedDesign,
                                    detectedChanges, designCache, false, uiProgressData, false);
                                return;
                            }
                        }
                        else
                        {
                            // Without a GUI, the diff is against the host's current board, and the
                            // list is written as text shaped like [{ "ChangeType": ..., "Changes":
                            // [{ "ObjectId": ..., ... }] }], with a comma and CRLF between
                            // entries, so two change models give two brace groups on separate
                            // lines.
                            var detectedChanges =
                                designChangeDetectionService.DetectDesignChanges(
                                    importedDesign, currentDesign, designCache);
                            string inputChangesTempFile = Path.GetTempFileName();
                            // The temporary path is recorded as export_file_name, and
                            // ApplyChangesFromTestFiles deletes that file after this method
                            // returns true.
                            actionsData.Parameters.Add("export_file_name",
                                                       inputChangesTempFile);
                            using (
                                StreamWriter writer = new StreamWriter(inputChangesTempFile)
                                )
                            {
                                var text = new StringBuilder();
                                text.Append("[");
                                bool isFirstModel = true;
                                foreach (var model in detectedChanges)
                                {
                                    bool isFirstChange = true;
                                    text.Append((isFirstModel ? "" : ",\r\n") + "{ \"ChangeType\": \"" + model.ChangeType + "\", \"Changes\": [");
                                    foreach (var change in model.Changes)
                                    {
                                        var changeDesignator = string.Format("\"ObjectId\": \"{0}\", \"ObjectDesignator\": \"{1}\", \"VariantName\": \"{2}\", \"AssociatedComponentDesignator\": \"{3}\", \"ComponentTypeId\": \"{4}\", \"BoardOutlineChangeDetails\": \"{5}\"", 
                                                                            change.ComponentId, 
                                                                            change.ObjectDesignator, 
                                                                            change.VariantName,
                                                                            change.AssociatedComponentDesignator, 
                                                                            change.ComponentTypeId,
                                                                            change.BoardOutlineChangeDetails);
                                        text.Append((isFirstChange ? "" : ",\r\n") + "{ " + changeDesignator + "}");
                                        isFirstChange = false;
                                    }

                                    text.Append("] }");
                                    isFirstModel = false;
                                }
                                text.Append("]");
                                writer.WriteLine(text.ToString());
                            }
                            // The change models are stored in their detected order;
                            // ApplyChangesFromTestFiles numbers them from 1 in this same order.
                            actionsData.Changes = detectedChanges;
                        }
                    }, true);
            // Notifications are suspended around the whole action and restored in finally, even
            // when the action throws.
            this.documentService.DocumentNotificationsSuspended = true;
            try
            {
                if (allowGUI)
                {
                    var progressVM = new ProgressVM(uiProgressData, false);
                    progressVM.OperationDescription = LocalizedStrings.ImportingData;
                    progressVM.OperationAction = action;
                    uiService.ShowProgress(progressVM);
                }
                else
                {
                    action();
                }
            }
            finally
            {
                this.documentService.DocumentNotificationsSuspended = false;
            }
            
            if (result)
            {
                actionsData.LatestDesignFromRepo = importedDesign;
                actionsData.CurrentDesign = currentDesign;
                actionsData.CurrentIndicationBoardContext = indicationBoardContext;
            }

            return result;
        }

        /// <summary>
        /// Creates or links a server project chosen in the selection dialog, checks it out, and
        /// seeds the host with a generated square PCB by applying the changes against an empty
        /// design. It throws while a project is open. Failures during project creation show an
        /// error, or rethrow in test mode, and return false; failures while seeding are logged and
        /// return false with notifications restored.
        /// </summary>
        public bool CreateInitialLocalProjectAndLinkToServer(UserActionsData actionsData)
        {
            actionsData.Environment = null;
            if (this.projectService.CurrentProject != null)
            {
                throw new InformationMessageException(LocalizedStrings
                                                          .PleaseCloseCurrentProjectBeforeCreateNew);
            }

            var connection = this.serverConnectionService.CheckConnectionStatus(false, false);
            if (connection == null)
            {
                return false;
            }

            var availableProjects = this.projectService.GetAvailableProjects(connection);
            var createdProject = this.projectService.SelectProjectUi(connection, availableProjects, true);
            if (createdProject == null)
            {
                return false;
            }

            // A project whose ModelName is empty counts as new; only new projects go through
            // ResolveOneProjectLocalMap below.
            bool newProject = string.IsNullOrEmpty(createdProject.ModelName);

            // The connection is checked again, with the first flag true, before the server project
            // is created.
            connection = this.serverConnectionService.CheckConnectionStatus(true, false);

            try
            {
                // The server project is created when it has no ID yet, or when its ID is not among
                // the projects listed before the dialog.
                if (string.IsNullOrEmpty(createdProject.ID) ||
                    availableProjects.Where(x => x.ID.Equals(createdProject.ID)).Count() < 1)
                {
                    this.projectService.CreateProject(connection, createdProject);    
                }
                
                createdProject.RepositoryID = connection.GetRepositoryId();

                if(newProject && !this.projectService.ResolveOneProjectLocalMap(createdProject))
                {
                    return false;
                }

                this.projectService.CheckoutProject(createdProject);
            }
            catch (Exception e)
            {
                // In test mode the exception escapes to the caller; interactively it is shown and
                // the method returns false before anything is applied.
                if (this.autoTestService?.IsEnabled() ?? false)
                {
                    throw;
                }
                this.uiService.ShowDefaultErrorUi(LocalizedStrings.ProjectCreationError, e.Message, true);
                return false;
            }

            try
            {
                documentService.DocumentNotificationsSuspended = true;

                var boardDesignData = this.CreateNewPcbDesign();

                // The empty design is the comparison baseline and is stored as CurrentDesign,
                // while the generated board is stored as the latest design from the repository.
                var emptyDesign = new BoardDesignData(new List<BoardComponentType>(), new List<BoardHole>(),
                                                      new List<BoardCutout>(), new List<BoardArea>(),
                                                      this.configuration
                                                          .BoardDataCaseSensitive,
                                                      this.errorHandlingService, false);
                var applicationSpecialDesignConfig =
                    this.GetApplicationSpecificDesignDataConfiguration(
                                                                       this.configuration.HostApplication,
                                                                       createdProject);

                var indicationContext = new IndicationContext
                {
                    CurrentDesignData = null,
                    NewDesignData = boardDesignData,
                    Project = createdProject
                };

                settingsService.UpdateSettingsByAllowedFeatures(serverConnectionService);
                var designCache = new ServerSettingsLazyCache(this.serverSettingsService,
                                                              this.serverConnectionService, this.errorHandlingService);
                var changes = this.designChangeDetectionService.DetectDesignChanges(
                    boardDesignData, emptyDesign, designCache);

                this.boardDesignService.ApplyChangesToBoard(
                                                            applicationSpecialDesignConfig, boardDesignData,
                                                            changes, designCache, false);
                this.boardDesignService.ClearDownloadedProjectModelsData(RegistryUtils.NotDeleteCachedDecals);

                actionsData.LatestDesignFromRepo = boardDesignData;
                // The timestamp is the local clock, not a revision timestamp.
                actionsData.LatestDesignFromRepoTimeStamp = DateTime.Now;
                actionsData.CurrentDesign = emptyDesign;
                actionsData.CurrentIndicationBoardContext = indicationContext;
                // Notifications are turned back on here on success. On an exception the catch
                // below logs it, turns them back on and returns false.
                documentService.DocumentNotificationsSuspended = false;

                actionsData.Environment = new ServerEnvironment {Connection = connection, Project = createdProject};

                this.documentService.UpdateView(createdProject);
                this.boardDesignService.ClearCachedBoardDesignDecals(RegistryUtils.NotDeleteCachedDecals);

                return true;
            }
            catch (Exception e)
            {
                this.errorHandlingService.Logger.Error("Failed to create the initial project design due to " + e.Message, e);
                documentService.DocumentNotificationsSuspended = false;
                return false;
            }
        }

        /// <summary>
        /// Builds an empty board whose outline is a closed square with 100 mm sides and one corner
        /// at (1000 mm, 1000 mm) in board coordinates, with constant thickness and colour values
        /// and a zero MCAD-to-ECAD offset.
        /// </summary>
        private BoardDesignData CreateNewPcbDesign()
        {
            var newDesign = new BoardDesignData(new List<BoardComponentType>(), new List<BoardHole>(),
                                                new List<BoardCutout>(), new List<BoardArea>(),
                                                this.configuration
                                                    .BoardDataCaseSensitive,
                                                this.errorHandlingService, false);
            
            int boardXY = this.measurementUnitsService.UnitToCoord(BoardUnitType.mm, 1000);
            int boardDistance = this.measurementUnitsService.MMsToCoord(100);

            // The far corner is the near corner plus the side length; if 1 mm were 1000 coordinate
            // units, boardXY would be 1,000,000 and boardYX 1,100,000.
            int boardYX = boardXY + boardDistance;

            newDesign.BoardOutline = new ComplexShape
                                     {
                                         Shapes = new GeometricShape[]
                                                  {
                                                      new PolylineShape()
                                                      {
                                                          // Five points, the last equal to the first, close
                                                          // the polyline as it goes round the square corner by
                                                          // corner.
                                                          Points = new BoardPoint[]
                                                                   {
                                                                       new BoardPoint(boardXY, boardXY),
                                                                       new BoardPoint(boardYX, boardXY),
                                                                       new BoardPoint(boardYX, boardYX),
                                                                       new BoardPoint(boardXY, boardYX),
                                                                       new BoardPoint(boardXY, boardXY)
                                                                   }
                                                      }
                                                  }
                                     };
            newDesign.BoardOffsetMcadToEcadOrigin = BoardPoint.Zero;
            newDesign.BoardThickness = 154000;
            newDesign.BoardColor = 3307556; // Green
            
            return newDesign;
        }
        

        private bool? ShowQuestionedMessage(string message, string details)
        {
            return uiService.ShowQuestionUi(message, details);
        }

        /// <summary>
        /// forceModal is forwarded to the dispatching question; DetectIncomingDesignChanges passes
        /// true for one host product.
        /// </summary>
        private bool? ShowQuestionUiWithDispatch(string message, string details, bool forceModal = false)
        {
            return uiService.ShowQuestionUiWithDispatch(message, details, forceModal);
        }

        /// <summary>
        /// Does nothing in test mode; otherwise it shows the default error UI and, unless told not
        /// to, clears the log afterwards. The checkout, push, detect and apply actions all pass
        /// false, so the log is kept.
        /// </summary>
        private void ShowCurrentErrors(bool clearErrorsList = true)
        {
            if (this.autoTestService?.IsEnabled() != true)
            {
                uiService.ShowDefaultErrorUi();
                if (clearErrorsList)
                {
                    errorHandlingService.ClearLog();
                }
            }
        }

        /// <summary>
        /// Collects the local design of the project, and for a multiboard also its child projects,
        /// into a map keyed by project ID. It validates and license-checks each design, then
        /// exports and uploads each with the cleaned comment and returns the server's
        /// notifications. Errors found while collecting stop the upload. When they are
        /// micro-segment errors, the user may accept an automatic cleanup, after which the whole
        /// push runs again recursively.
        /// </summary>
        public IEnumerable<NotificationMessage> PushLocalDesignToServer(ProjectData project, string commentText)
        {
            using (new ScopesLogger(errorHandlingService))
            {
                var result = new List<NotificationMessage>();
                var uiProgressData = new UiProgressData();
                // silent is true only for the automated-test ECAD case; it removes the progress
                // step counts and is passed on to ShowProgress.
                bool silent = this.autoTestService?.IsEnabled() == true && this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad;

                // The log line names CurrentProject, which can differ from the project argument
                // being pushed.
                this.errorHandlingService.Logger.Info("Pushing the changes for " + projectService.CurrentProject.Name + " (" + projectService.CurrentProject.ID + ")");
                var pushTime = DateTime.Now;
                bool errorsShown = false; // prevents showing the errors twice
                var progressVM = new ProgressVM(uiProgressData, silent)
                                 {
                                     OperationDescription = LocalizedStrings.PushingDesign, 
                                     OperationAction = () =>
                                     {
                                         uiService.ExceptionBarrier(() =>
                                         {
                                             // The log is cleared first, so the error test below
                                             // sees only issues raised while collecting this push.
                                             this.errorHandlingService.ClearLog();
                                             var environment = this.GetServerEnvironment(project);
                                             if (environment == null)
                                             {
                                                 return;
                                             }

                                             if (!silent)
                                             {
                                                 uiProgressData.StartNewProgress(LocalizedStrings.CollectingDataToUpload, 4);
                                             }

                                             settingsService.UpdateSettingsByAllowedFeatures(serverConnectionService);
                                             var designCache =
                                                 new ServerSettingsLazyCache(this.serverSettingsService,
                                                                             this.serverConnectionService, this.errorHandlingService);
                                             var uploadData = new Dictionary<string, object>();
                                             // Wait while all data is collected and errors can be shown
                                             this.CollectDataToUpload(environment.Project, uploadData, silent ? null : uiProgressData, designCache);
                                             // The copper and vias settings suggestions are
                                             // removed from the log before the error test, so they
                                             // are neither counted nor shown after the push.
                                             var copperAndViasExistingSettings = ErrorHandlingServiceUtils.TryToGetSyncCopperAndViasExistingWithSettingsOptionMessages(this.errorHandlingService);;
                                             if (copperAndViasExistingSettings != null)
                                             {
                                                 errorHandlingService.RemoveLogEntities(copperAndViasExistingSettings.Type);
                                             }
                                             // Only Error or Fail entries stop the upload;
                                             // warnings alone let it proceed. If the errors
                                             // include micro-segment messages, the user is asked
                                             // whether to clean them up automatically.
                                             if (this.errorHandlingService.WarningsAndErrors.Any(e => e.Level == LogEntry.Status.Error || e.Level == LogEntry.Status.Fail))
                                             {
                                                 List<string> microSegmentMessages;
                                                 if (ErrorHandlingServiceUtils.TryToGetMicroSegmentMessages(this.errorHandlingService, out microSegmentMessages))
                                                 {
                                                     bool? questionResult = ShowQuestionedMessage(LocalizedStrings.MessageAutoFixSegments, string.Join(System.Environment.NewLine, microSegmentMessages));
                                                     // On yes, board primitives are cleaned, the log is
                                                     // cleared and PushLocalDesignToServer is called
                                                     // again from inside this action, so a second
                                                     // progress run is nested in the first. Its
                                                     // notifications are added to this result, and
                                                     // errorsShown blocks a second error popup
                                                     // afterwards.
                                                     if (questionResult == true)
                                                     {
                                                         this.boardDesignService.CleanUpBoardPrimitives(environment.Project);
                                                         this.errorHandlingService.ClearLog();
                                                         result.AddRange(this.PushLocalDesignToServer(project, commentText));
                                                         errorsShown = true; // prevent double call of "ShowCurrentErrors"
                                                     }
                                                 }
                                             }
                                             else if (uploadData.Any())
                                             {
                                                 if (!silent)
                                                 {
                                                     // Progress is scaled at three steps per design to
                                                     // upload; for example, three collected designs give
                                                     // 9 steps.
                                                     uiProgressData.StartNewProgress(LocalizedStrings.UploadingDesign, uploadData.Count * 3);
                                                 }

                                                 if (!string.IsNullOrEmpty(commentText))
                                                 {
                                                     // Backslashes and double quotes are stripped from
                                                     // the comment; for example, moved "R1" in C:\x
                                                     // becomes moved R1 in C:x.
                                                     commentText = commentText.Replace("\\", "")
                                                                              .Replace("\"", "");
                                                 }

                                                 // The project-level license test repeats before any
                                                 // upload and throws the same two AppLicenseException
                                                 // shapes, with the push-specific text on non-ECAD
                                                 // hosts.
                                                 if (!this.projectService.IsPullPushActionAvailableByLicense(environment.Project, null))
                                                 {
                                                     if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad)
                                                     {
                                                         throw new AppLicenseException(message: "",
                                                                                       additionalMessage: null,
                                                                                       link: null,
                                                                                       linkErrorOnly: true);
                                                     }
                                                     else
                                                     {
                                                         throw new AppLicenseException(message: "",
                                                                                       additionalMessage: LocalizedStrings.ProjectPushNeedsApp,
                                                                                       link: LocalizedStrings.PleaseAddTheApp,
                                                                                       linkErrorOnly: false);
                                                     }
                                                 }

                                                 // Designs are uploaded one at a time in the map's
                                                 // enumeration order, so a license failure on a later
                                                 // design throws after earlier designs were already
                                                 // pushed.
                                                 foreach (var prjData in uploadData)
                                                 {
                                                     var design = prjData.Value as IDesignData;
                                                     if (design != null)
                                                     {
                                                        if (!this.projectService.IsPullPushActionAvailableByLicense(environment.Project, design))
                                                        {
                                                            if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad)
                                                            {
                                                                throw new AppLicenseException(message: "",
                                                                                              additionalMessage: null,
                                                                                              link: null,
                                                                                              linkErrorOnly: true);
                                                            }
                                                            else
                                                            {
                                                                throw new AppLicenseException(message: "",
                                                                                              additionalMessage: LocalizedStrings.ProjectPushNeedsApp,
                                                                                              link: LocalizedStrings.PleaseAddTheApp,
                                                                                              linkErrorOnly: false);
                                                            }
                                                        }

                                                        // Passing the design as oldDesign with newDesign
                                                        // null means only the MCAD-host warning can fire
                                                        // during a push.
                                                        AddLicenseWarningsAsNeeded(designCache, design, null);

                                                        // cut-outs as mmi holes warning //
                                                        if (this.hostingEnvironmentService.HostProduct == HostProduct.Mcad)
                                                        {
                                                            // Round cutouts smaller than the free-pad
                                                            // recognition size count as holes; a single such
                                                            // cutout is enough for the one generic warning, for
                                                            // example a 0.8 mm circle against a 1 mm limit.
                                                            var cutoutsAsMmiHoles = design.Cutouts.Where(c =>
                                                                                                        {
                                                                                                            CircleShape circleShape = c.Shape as CircleShape;
                                                                                                            return circleShape != null &&
                                                                                                                circleShape.Diameter <
                                                                                                                settingsService
                                                                                                                   .MaxFreePadRecognizeSizeInCoord;
                                                                                                        });

                                                            if (cutoutsAsMmiHoles.Select(c => c.Designator).Any())
                                                            {
                                                                this.errorHandlingService.LogWarning(LocalizedStrings.MessageCutoutsTransferedAsHoles);
                                                            }
                                                        }

                                                        // Component types are checked against the server
                                                        // only when component recognition is off;
                                                        // multi-region designs also get the flex placement
                                                        // check below.
                                                        if (!designCache.EnableComponentsRecognition)
                                                        {
                                                            CheckMissingComponents(environment, designCache, design);
                                                        }

                                                        if (Melnotro.Designer.Mechatronic.MultiRegionUtilities.IsMultiRegion(design))
                                                        {
                                                            this.ValidateComponentsOnFlex(design);
                                                        }

                                                        if (this.autoTestService?.IsEnabled() != true)
                                                        {
                                                            analyticsService.TrackEvent("CoDesigner.Push");
                                                            if (Melnotro.Designer.Mechatronic.MultiRegionUtilities.IsMultiRegion(design))
                                                            {
                                                                this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.RigidFlex" : "CoDesigner.ECAD.Push.RigidFlex");
                                                            }
                                                        }
                                                     }

                                                     var mbaDesign = prjData.Value as IMbaDesignData;
                                                     if (mbaDesign != null)
                                                     {
                                                         if (this.autoTestService?.IsEnabled() != true)  
                                                         {
                                                             this.analyticsService.TrackEvent("CoDesigner.Push");
                                                             this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.Multiboard" : "CoDesigner.ECAD.Push.Multiboard");
                                                         }
                                                     }

                                                     var harness = prjData.Value as IHarnessDesign;
                                                     if (harness != null)
                                                     {
                                                         if (this.autoTestService?.IsEnabled() != true)
                                                         {
                                                             this.analyticsService.TrackEvent("CoDesigner.Push");
                                                             this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.Harness" : "CoDesigner.ECAD.Push.Harness");
                                                         }
                                                     }

                                                     // Each design is uploaded under its own project ID
                                                     // key, and the notifications from every upload are
                                                     // gathered into result.
                                                     result.AddRange(this.UploadDesign(prjData.Value,
                                                                                       silent ? null : uiProgressData,
                                                                                       environment.Connection,
                                                                                       prjData.Key, commentText));
                                                     if (!silent)
                                                     {
                                                         uiProgressData.IncProgress();
                                                     }
                                                 }

                                             }
                                         }, false);
                                     }
                                 };
                // ShowProgress receives silent as its second argument, matching the flag given to
                // the ProgressVM.
                uiService.ShowProgress(progressVM, silent);

                // The push time covers the whole progress run, including collection and any nested
                // retry.
                if (this.analyticsService.IsEnabled)
                {
                    this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.Time" : "CoDesigner.ECAD.Push.Time", (int)(DateTime.Now-pushTime).TotalSeconds);
                }

                // Remaining warnings and errors are shown once here, unless a nested retry already
                // showed them or test mode is on.
                if (this.autoTestService?.IsEnabled() != true && this.errorHandlingService.WarningsAndErrors.Any() && !errorsShown)
                {
                    this.ShowCurrentErrors(false);
                }

                return result;
            }
        }

        /// <summary>
        /// Asks the repository which component types fail CCID validation. If any do, it logs one
        /// warning listing their components' designators once each, comma-joined; for example, R1,
        /// R1 and C2 give "R1,C2".
        /// </summary>
        private void CheckMissingComponents(ServerEnvironment serverEnvironment,
                                            ServerSettingsLazyCache serverSettingsCache, IDesignData designData)
        {
            List<BoardComponentType> missingComponentTypes;
            this.repositoryService.ValidateComponentTypeCCIDs(
                                                              serverEnvironment.Connection,
                                                              designData.ComponentTypes, serverSettingsCache,
                                                              out missingComponentTypes);
            if (missingComponentTypes.Any())
            {
                var componentDesignators = missingComponentTypes.SelectMany(ct => ct.Components)
                                                                .Select(c => c.Designator).Distinct();
                errorHandlingService.LogWarning(string.Format(LocalizedStrings.Components0CouldBeNotRecognized,
                                                              string.Join(",", componentDesignators)));
            }
        }

        /// <summary>
        /// Warns when components of types not marked bodyless on ECAD sit in a flex region,
        /// matching BoardRegionName against the keys of the flex entries in BoardRegions. The
        /// designators are de-duplicated and joined with ", " after the warning text.
        /// </summary>
        private void ValidateComponentsOnFlex(IDesignData designData)
        {
            List<string> errorComponentDesignators = new List<string>();
            // flexRegions is a deferred query, so it is re-evaluated for each component's Any
            // test.
            var flexRegions =
                designData.BoardRegions.Where(x => x.Value.IsFlex).Select(x => x.Key);

            foreach (var component in designData.ComponentTypes.Where(x => !x.BodyShape.IsBodylessOnEcad)
                                                .SelectMany(x => x.Components))
            {
                if (flexRegions.Any(x => x == component.BoardRegionName))
                {
                    errorComponentDesignators.Add(component.Designator);
                }
            }

            if (errorComponentDesignators.Any())
            {
                errorHandlingService.LogWarning(LocalizedStrings.WarningComponentsOnFlexRegion +
                                                string.Join(", ", errorComponentDesignators.Distinct()));
            }
        }

        /// <summary>
        /// Fills designsToUpload, keyed by project ID, with the local design of the project,
        /// recursing into multiboard child projects and starting the upload of each design's 3D
        /// models. A project already in the map is skipped, so each one is collected once even when
        /// reached twice. A design that is missing or fails validation is left out without an
        /// exception, which leaves nothing to upload when it was the only project.
        /// </summary>
        private void CollectDataToUpload(ProjectData project, Dictionary<string, object> designsToUpload,
                                         UiProgressData progressData,
                                         ServerSettingsLazyCache serverSettingsCache)
        {
            if (designsToUpload.ContainsKey(project.ID))
            {
                return;
            }
            
            // The multiboard design is added to the map before its children are visited, so a
            // child that leads back to this project stops at the ContainsKey check.
            if ((project.ProjectType == ProjectType.Mba) && (this.multiboardDesignService!=null))
            {
                var childProjects = this.GetServerChildProjectsForMba(project);
                var designData = this.multiboardDesignService.GetDesignData(project, childProjects, null);
                if (!this.ValidateMbaDesign(designData, project.ID))
                {
                    return;
                }

                designsToUpload.Add(project.ID, designData);

                this.multiboardDesignService.Upload3DModels(project, designData);
                var childsToUp = this.multiboardDesignService.GetChildProjectsToUpload(designData);
                foreach (var child in childsToUp)
                {
                    CollectDataToUpload(child, designsToUpload, progressData, serverSettingsCache);
                }
            }
            else if ((project.ProjectType == ProjectType.Harness) && (this.harnessDesignService != null))
            {
                var design = this.harnessDesignService.GetDesignData(project, serverSettingsCache);
                if (!this.ValidateHarnessDesign(design, project.ID))
                {
                    return;
                }

                designsToUpload.Add(project.ID, design);
                this.harnessDesignService.Upload3DModels(project, design);
                this.harnessDesignService.ClearModelsImportData();
            }
            else
            {
                // ForceModelsUpdate decides both whether component models are exported with the
                // design and what Upload3DModels sends afterwards.
                bool exportComponentModels = LocalSettingsUtils.ForceModelsUpdate;
                var pcbDesign = this.boardDesignService.GetDesignDataForProject(project, serverSettingsCache, exportComponentModels,
                                                             progressData);

                // A null design returns quietly here, so ValidatePcbDesign's own null message is
                // not reached from this path.
                if (pcbDesign == null)
                {
                    return;
                }
                // When fillets or chamfers had to be turned into sketch entities, the design is
                // left out and a warning asks for another push; because it is only a warning,
                // PushLocalDesignToServer does not treat it as an error.
                if (sketchSmartModificationService.TryApplyTransformationsAsNeeded(pcbDesign))
                {
                    this.errorHandlingService.LogWarning(
                                                         "3D Fillets/Chamfers are transformed to the entities of the board sketch. Please check the result and do push again.");
                    return;
                }

                if (!this.ValidatePcbDesign(pcbDesign, project))
                {
                    return;
                }
                // On MCAD, board areas without the allowed feature only produce a warning, and the
                // design is still added.
                if (hostingEnvironmentService.HostApp == HostingApplicationType.Mcad)
                {
                    if (pcbDesign.BoardAreas.Any() && !this.connectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_Keepout_Room"))
                    {
                        this.errorHandlingService.LogWarning(LocalizedStrings.BoardAreasNotSupported, default(LogEntry.LogType), null, this.connectionService.GetApplicationUrl, LocalizedStrings.GetApp);
                    }
                }
                designsToUpload.Add(project.ID, pcbDesign);
                this.boardDesignService.Upload3DModels(pcbDesign, exportComponentModels);
                this.boardDesignService.ClearExportedPartsData();
            }
        }

        /// <summary>
        /// Returns false, after logging the board service's errors and warnings, when the design is
        /// invalid. A valid design with limit warnings shows all three issue lists in one dialog
        /// and returns true without logging them; otherwise the plain warnings are logged and true
        /// is returned. A null design shows a no-local-design warning, clears the log and returns
        /// false.
        /// </summary>
        private bool ValidatePcbDesign(IDesignData design, ProjectData projectData)
        {
            if (design == null)
            {
                this.uiService.ShowWarning(
                                           LocalizedStrings.Nolocaldesign + ": " + projectData.Name,
                                           string.Empty);
                errorHandlingService.ClearLog();
                return false;
            }

            var errors = new List<IssueDescriptor>();
            var warnings = new List<IssueDescriptor>();
            var limitWarnings = new List<IssueDescriptor>();
            // pullCache is the host-specific configuration for this project, which is passed to
            // IsDesignValid.
            var pullCache = this.GetApplicationSpecificDesignDataConfiguration(this.Configuration.HostApplication,
                                                                        projectData);
            if (!this.boardDesignService.IsDesignValid(pullCache, design, errors, warnings, limitWarnings))
            {
                foreach (var errorItem in errors)
                {
                    this.errorHandlingService.LogError(errorItem.Message, null, errorItem.LogType);
                }
                foreach (var warnItem in warnings)
                {
                    this.errorHandlingService.LogWarning(warnItem.Message, warnItem.LogType);
                }
                
                return false;
            }

            if (limitWarnings.Any())
            {
                var allWarnings = new List<IssueDescriptor>(errors);
                allWarnings.AddRange(warnings);
                allWarnings.AddRange(limitWarnings);
                this.uiService.ShowDefaultErrorUi(allWarnings);
                return true;
            }

            // Some warnings descriptions should always be shown
            if (warnings.Any())
            {
                foreach (var warnItem in warnings)
                {
                    this.errorHandlingService.LogWarning(warnItem.Message, warnItem.LogType);
                }
            }

            return true;
        }

        /// <summary>
        /// A null design shows a no-local-design warning naming the project ID; an invalid design
        /// shows one warning with the designators the multiboard service reported, appended one
        /// after another.
        /// </summary>
        private bool ValidateMbaDesign(IMbaDesignData mbaDesign, string projectId)
        {
            if (mbaDesign == null)
            {
                this.uiService.ShowWarning(
                    LocalizedStrings.Nolocaldesign + ": " + projectId,
                    string.Empty);
                return false;
            }

            var invalidProjects = new List<string>();
            if (!this.multiboardDesignService.IsDesignValid(mbaDesign, invalidProjects))
            {
                string message = LocalizedStrings.CurrentDesignNotValidErrors + Environment.NewLine;
                foreach (string designator in invalidProjects)
                {
                    message += designator;
                }

                this.uiService.ShowWarning(message, string.Empty);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null harness returns false without a message; an invalid harness lists each reported
        /// designator on its own line.
        /// </summary>
        private bool ValidateHarnessDesign(IHarnessDesign harness, string projectId)
        {
            if (harness == null)
            {
                return false;
            }

            var invalidProjects = new List<string>();
            if (!this.harnessDesignService.IsDesignValid(harness, invalidProjects))
            {
                string message = LocalizedStrings.CurrentDesignNotValidErrors + Environment.NewLine;
                foreach (string designator in invalidProjects)
                {
                    message += designator;
                    message += Environment.NewLine;
                }

                this.uiService.ShowWarning(message, string.Empty);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exports the design to a temporary file according to its runtime type, reopens the file
        /// and pushes it under configuration.RepositoryDomain with the comment, returning the
        /// notifications from the push. The temporary file is removed in finally, ignoring delete
        /// failures.
        /// </summary>
        private List<NotificationMessage> UploadDesign(object design, UiProgressData uiProgressData, ServerConnectionData connection,
                                                       string projectId, string comment)
        {
            var notifications = new List<NotificationMessage>();
            var temporaryFile = Path.GetTempFileName();
            try
            {
                using (var fileStream = new FileStream(temporaryFile, FileMode.Create, FileAccess.Write))
                {
                    uiProgressData?.Update(LocalizedStrings.ExportingData, true);
                    // IMbaDesignData is tested first, so an object that implements both it and
                    // IDesignData is exported as a multiboard design; an object of none of the
                    // three types leaves the file empty, and that empty file is still pushed.
                    if (design is IMbaDesignData)
                    {
                        this.designExportService.ExportMBADesign(design as IMbaDesignData, fileStream);    
                    }
                    else if (design is IDesignData)
                    {
                        this.designExportService.ExportDesign(design as IDesignData, fileStream);    
                    }
                    else if (design is IHarnessDesign)
                    {
                        this.designExportService.ExportDesign(design as IHarnessDesign, fileStream);
                    }
                }

                // The timer starts after the export, so analytics time only the upload; the rate,
                // the 256 KB split and the size and duration events follow the same rules as in
                // PullDesignData.
                var timestamp = DateTime.Now;

                using (var fileStream = new FileStream(temporaryFile, FileMode.Open, FileAccess.Read))
                {
                    uiProgressData?.Update(LocalizedStrings.UploadingDesign, true);
                    notifications.AddRange(this.repositoryService.PushDesign(connection, projectId,
                                                          this.configuration.RepositoryDomain, comment, fileStream));
                }

                if (this.analyticsService.IsEnabled)
                {
                    double fileSizeInKb = new FileInfo(temporaryFile).Length / 1024.0;
                    double interval = (DateTime.Now - timestamp).TotalSeconds;
                    int size = (int) Math.Round(fileSizeInKb/interval);
                    if (fileSizeInKb < 256)
                    {
                        this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.XmlUpload.Small" : "CoDesigner.ECAD.Push.XmlUpload.Small", size);
                    }
                    else
                    {
                        this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.XmlUpload.Big" : "CoDesigner.ECAD.Push.XmlUpload.Big", size);
                    }

                    if (fileSizeInKb > 100*1024)
                    {
                        this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Alert.Push.Upload.Big" : "CoDesigner.MCAD.Alert.Push.Upload.Big");
                    }

                    if (interval > Values.LongUpload.TotalSeconds)
                    {
                        this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Alert.Push.Upload.Long" : "CoDesigner.MCAD.Alert.Push.Upload.Long");
                    }

                    this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Push.Upload.Time" : "CoDesigner.ECAD.Push.Upload.Time", (int)interval);
                }
            }
            finally
            {
                try
                {
                    if (File.Exists(temporaryFile))
                    {
                        File.Delete(temporaryFile);
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            return notifications;
        }

        /// <summary>
        /// Convenience overload that discards the cancel, no-design and copper-settings flags.
        /// </summary>
        public IList<DesignChangeItemsViewModel> DetectIncomingDesignChanges(UserActionsData actionsData)
        {
            bool canceled;
            bool noDesign;
            bool copperSyncIsMute;
            return DetectIncomingDesignChanges(actionsData, out canceled, out noDesign, out copperSyncIsMute);
        }
        
        /// <summary>
        /// Detects changes between the server's latest opposite-domain design and the host's
        /// current design for the current project, dispatching on ProjectType inside a progress
        /// operation. After the run, it may offer to turn on copper or vias collaboration when the
        /// log holds such a suggestion, then shows the remaining messages. Exceptions raised in
        /// this body are logged in test mode or shown interactively rather than rethrown, and
        /// notifications are restored in finally.
        /// </summary>
        public IList<DesignChangeItemsViewModel> DetectIncomingDesignChanges(UserActionsData actionsData, out bool canceledByUser,  out bool noIncomingDesign, out bool isCopperSettingsUpdated)
        {
            // The log entry dereferences CurrentProject, so a current project must exist before
            // this is called.
            this.errorHandlingService.Logger.Info("Detecting incoming changes for " + this.projectService.CurrentProject.Name + " (" + this.projectService.CurrentProject.ID + ")");
            var pullTime = DateTime.Now;
            isCopperSettingsUpdated = false;
            var uiProgressData = new UiProgressData();
            errorHandlingService.ClearLog();
            var changes = (IList<DesignChangeItemsViewModel>) null;
            this.documentService.DocumentNotificationsSuspended = true;
            bool canceled = false;

            bool isNoDesign = false;
            try
            {
                bool silent = this.autoTestService?.IsEnabled() == true && this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad;
                var progressVM = new ProgressVM(uiProgressData, silent)
                                 {
                                     OperationDescription = LocalizedStrings.DetectionChanges, 
                                     OperationAction = () =>
                                     {
                                         this.uiService.ExceptionBarrier(() =>
                                         {
                                             // The parameterless GetServerEnvironment is used, so
                                             // detection always targets the current project.
                                             var environment = this.GetServerEnvironment();
                                             if (environment == null)
                                             {
                                                 return;
                                             }

                                             // Server support is checked before the license test,
                                             // and either failure throws inside the barrier.
                                             this.CheckVaultCollaborationSupport(environment.Connection);
                                             // Limiting push/pull action for "Demo" users.
                                             if (!this.projectService.IsPullPushActionAvailableByLicense(environment.Project, null))
                                             {
                                                 if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad)
                                                 {
                                                     throw new AppLicenseException(message: "",
                                                                                   additionalMessage: null,
                                                                                   link: null,
                                                                                   linkErrorOnly: true);
                                                 }
                                                 else
                                                 {
                                                     throw new AppLicenseException(message: "",
                                                                                   additionalMessage: LocalizedStrings.ProjectNeedsApp,
                                                                                   link: LocalizedStrings.PleaseAddTheApp,
                                                                                   linkErrorOnly: false);
                                                 }
                                             }
                                             switch (environment.Project.ProjectType)
                                             {
                                                 case ProjectType.Mba:
                                                     // Only the multiboard branch clears the log again
                                                     // right before its detection.
                                                     this.errorHandlingService.ClearLog();
                                                     changes = this.DetectIncomingDesignChangesMba(actionsData,
                                                         environment, uiProgressData);
                                                     break;
                                                 case ProjectType.Pcb:
                                                     changes = this.DetectIncomingDesignChangesPcb(actionsData,
                                                                                                   environment,
                                                                                                   uiProgressData, out canceled, out isNoDesign);
                                                     break;
                                                 case ProjectType.Harness:
                                                     changes = this.DetectIncomingDesignChangesHarness(actionsData,
                                                                                                       environment,
                                                                                                       uiProgressData);
                                                     break;
                                                 default:
                                                     throw new Exception("Unknown project type.");
                                             }
                                         }, false);
                                     }
                                 };

                uiService.ShowProgress(progressVM,true);
                
                if (this.analyticsService.IsEnabled)
                {
                    this.analyticsService.TrackValue(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.Time" : "CoDesigner.ECAD.Pull.Time", (int)(DateTime.Now-pullTime).TotalSeconds);  
                }

                // The copper and vias suggestion logged during detection becomes a question, and
                // its entries are removed from the log whatever the answer, so they are not shown
                // again below.
                LogEntry copperAndViasExistingSettings = ErrorHandlingServiceUtils.TryToGetSyncCopperAndViasExistingWithSettingsOptionMessages(this.errorHandlingService);
                if (copperAndViasExistingSettings != null)
                {
                    bool? questionResult;
                    // One host product asks through the dispatching variant with forceModal set;
                    // the others use the plain question.
                    if (this.hostingEnvironmentService.HostProduct == HostProduct.Inventor)
                    {
                        questionResult =
                            this.ShowQuestionUiWithDispatch(copperAndViasExistingSettings.Message, string.Empty, forceModal: true);
                    }
                    else
                    {
                        questionResult = this.ShowQuestionedMessage(copperAndViasExistingSettings.Message, string.Empty);
                    }
                    this.errorHandlingService.RemoveLogEntities(copperAndViasExistingSettings.Type);
                        
                    // A yes on an account without the feature checked here opens the upgrade UI
                    // and changes nothing. Otherwise the entry type decides whether copper, vias
                    // or both are switched on, and isCopperSettingsUpdated reports it.
                    if (questionResult == true)
                    {
                        if (!this.serverConnectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_AdvancedGeometry"))
                        {
                            this.uiService.ShowUpgradeLicenseUi(new LicenseVm(), true);
                        }
                        else
                        {
                            switch (copperAndViasExistingSettings.Type)
                            {
                                case LogEntry.LogType.SyncCopperAndViasExistingWithSettings:
                                    isCopperSettingsUpdated = true;
                                    this.settingsService.TurnOnCopperCollaboration();
                                    this.settingsService.TurnOnViasCollaboration();
                                    break;
                                case LogEntry.LogType.SyncCopperExistingWithSetting:
                                    isCopperSettingsUpdated = true;
                                    this.settingsService.TurnOnCopperCollaboration();
                                    break;
                                case LogEntry.LogType.SyncViasExistingWithSetting:
                                    isCopperSettingsUpdated = true;
                                    this.settingsService.TurnOnViasCollaboration();
                                    break;
                            }
                        }
                    }
                }

                if (errorHandlingService.WarningsAndErrors.Any() && this.autoTestService?.IsEnabled() != true)
                {
                    ShowCurrentErrors(false);
                }
            }
            catch (Exception ex)
            {
                // InformationMessageException is logged without its exception object and other
                // exceptions with it; interactively, the message and the full exception text go to
                // the error UI.
                if (this.autoTestService?.IsEnabled() ?? false)
                {
                    this.errorHandlingService.LogError(ex.Message, ex is InformationMessageException ? null : ex);
                }
                else
                {
                    uiService.ShowDefaultErrorUi(ex.Message, ex.ToString());
                }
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
        /// Pulls the latest opposite-domain PCB design, reads the host's current board in
        /// change-detection mode and returns the detected change models, storing both designs, the
        /// revision time and an indication context in actionsData. A missing revision is reported
        /// through noIncomingDesign with a null result instead of an error. Variant mismatches
        /// throw on ECAD; on MCAD they may prompt for a variant, with a cancel reported through
        /// canceledByUser.
        /// </summary>
        public IList<DesignChangeItemsViewModel> DetectIncomingDesignChangesPcb(
            UserActionsData actionsData, ServerEnvironment environment,
            UiProgressData uiProgressData, out bool canceledByUser, out bool noIncomingDesign)
        {
            canceledByUser = false;

            // Progress restarts at 0, and DoEvents pumps pending messages before the blocking
            // server calls.
            uiProgressData.Update(0, null);
            Application.DoEvents();

            var latestDesignRevision =
                this.GetLatestDesignRevision(this.GetOppositeDomain(this.configuration.RepositoryDomain),
                                             environment);
            if (latestDesignRevision == null)
            {
                noIncomingDesign = true;
                return null;
            }
            // No "no design" in further part of call
            noIncomingDesign = false;
            
            uiProgressData.Update(10);

            this.settingsService.UpdateSettingsByAllowedFeatures(this.serverConnectionService);
            var designCache =
                new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
            // The pulled design is stored on actionsData before the license and variant checks
            // run.
            actionsData.LatestDesignFromRepo =
                this.PullDesignData<IDesignData>(latestDesignRevision, environment.Connection, designCache);

            if (actionsData.LatestDesignFromRepo == null)
            {
                throw new InformationMessageException(String.Format(LocalizedStrings.NoDesign0Side,
                                                                    this.GetDomainDisplayName(this.OppositeDomain)));
            }
            new PropertyGenerator(this.errorHandlingService, this.localSettings).UpdateDesignWithGeneratedProperties(actionsData.LatestDesignFromRepo as IDesignData);

            actionsData.LatestDesignFromRepoTimeStamp = actionsData.LatestDesignFromRepo != null
                                                            ? latestDesignRevision.Timestamp
                                                            : DateTime.MinValue;

            var newDesign = actionsData.LatestDesignFromRepo as IDesignData;
            if (newDesign == null)
            {
                return null;
            }

            if (!this.projectService.IsPullPushActionAvailableByLicense(environment.Project, newDesign))
            {
                if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad)
                {
                    throw new AppLicenseException(message: "",
                                                  additionalMessage: null,
                                                  link: null,
                                                  linkErrorOnly: true);
                }
                else
                {
                    throw new AppLicenseException(message: "",
                                                  additionalMessage: LocalizedStrings.ProjectNeedsApp,
                                                  link: LocalizedStrings.PleaseAddTheApp,
                                                  linkErrorOnly: false);
                }
            }
            if (this.autoTestService?.IsEnabled() != true)
            {
                this.analyticsService.TrackEvent("CoDesigner.Pull");
                if (designCache.EnableComponentsRecognition)
                {
                this.analyticsService.TrackEvent("CoDesigner.Pull.ComponentPlacement");
                }
                if (Melnotro.Designer.Mechatronic.MultiRegionUtilities.IsMultiRegion(newDesign))
                {
                    this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.RigidFlex" : "CoDesigner.ECAD.Pull.RigidFlex");
                }
            }
            
            uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true);
            var pullCache = new DesignDataConfiguration
                            {
                                ApplicationSpecificConfiguration = this.GetApplicationSpecificDesignDataConfiguration(
                                    this.configuration.HostApplication,
                                    environment.Project),
                                ChangesDetectionMode = true
                            };
            // The host board is read with ChangesDetectionMode set; a null result is logged as an
            // invalid local design and returns null.
            actionsData.CurrentDesign = boardDesignService.GetDesignData(pullCache,
                                                                         designCache, uiProgressData);
            uiProgressData.Update(60);
            uiProgressData.Update(LocalizedStrings.DetectionChanges, true);

            var currentDesign = actionsData.CurrentDesign as IDesignData;
            if (currentDesign == null)
            {
                this.errorHandlingService.LogError("Local design is invalid");
                return null;
            }

            this.AddLicenseWarningsAsNeeded(designCache, actionsData.CurrentDesign as IDesignData, newDesign);

            // On ECAD the variant ids must agree, with null and empty treated alike. A server ""
            // with a local "v1" throws CantApplyChagnesToProjectWithVariants; a server "v2" with a
            // local "v1" or no variant throws the variant-only message; a server null with a local
            // "" passes.
            if (configuration.HostApplication == HostingApplicationType.Ecad)
            {
                if (newDesign?.DesignVariantId != currentDesign?.DesignVariantId)
                {
                    if (string.IsNullOrEmpty(newDesign.DesignVariantId))
                    {
                        if (!string.IsNullOrEmpty(currentDesign?.DesignVariantId))
                        {
                            throw new InformationMessageException(LocalizedStrings
                                                                      .CantApplyChagnesToProjectWithVariants);
                        }
                    }
                    else
                    {
                        throw new InformationMessageException(string.Format(LocalizedStrings.ChangesApplicableForVar0Only, newDesign.DesignVariantName ?? LocalizedStrings.NoVariations));
                    }
                }
            }

            // Advanced-history support is read from a fresh connection check with the first flag
            // true.
            var isAdvancedHistorySupported = this.serverConnectionService.DoesVaultSupportMCADAdvancedHistory(this.serverConnectionService.CheckConnectionStatus(true, false));
            var context = new ChangeDetectionContext(
                                                     false, null, null,
                                                     isAdvancedHistorySupported
                                                    );

            if (this.configuration.HostApplication == HostingApplicationType.Mcad)
            {
                // Legacy variants collection needs no variant selection.
                bool isLegacyVariantsCollection = newDesign?.Variants?.Variants != null && newDesign.Variants.Variants.Any() &&
                                                  newDesign.Variants.IsLegacyVariantsCollection;

                // New multiboard variants collection, Variants shall be selected.
                if (!isLegacyVariantsCollection)
                {
                    // On MCAD with a non-legacy collection, a local variant id missing from the
                    // server's variants opens the selection dialog. All returns true on an empty
                    // list, so a server design with an empty variant list also prompts, while a
                    // null list does not.
                    if (!string.IsNullOrEmpty(currentDesign?.DesignVariantId) && (newDesign?.Variants?.Variants?.All(variant => variant.UniqueId != currentDesign.DesignVariantId) == true))
                    {
                        BoardVariant selectedVariant;
                        if (!uiService.ShowSelectVariantDialog(newDesign.Variants, newDesign.DesignVariantId, out selectedVariant, true))
                        {
                            // Cancel returns an empty list rather than null, with canceledByUser
                            // set, so callers can tell it apart from a missing design.
                            canceledByUser = true;
                            return new List<DesignChangeItemsViewModel>();
                        }

                        if (selectedVariant == null)
                        {
                            // A null choice becomes the no-variations placeholder, and the context
                            // then uses true with that description and an empty id.
                            selectedVariant = new BoardVariant { Description = LocalizedStrings.NoVariationsVariant };
                        }
                        
                        context = new ChangeDetectionContext(
                                                             true,
                                                             selectedVariant?.Description ?? string.Empty,
                                                             selectedVariant?.UniqueId ?? string.Empty,
                                                             isAdvancedHistorySupported
                                                            );
                    }
                }
            }

            // Component locations are updated from holes before the indication context and the
            // change detection are built.
            BoardComponentHolesUtils.UpdateComponentLocationsByHoles(newDesign, currentDesign, this.hostingEnvironmentService, this.errorHandlingService, designCache);
            actionsData.CurrentIndicationBoardContext = new IndicationContext
            {
                Project = environment.Project,
                CurrentDesignData = currentDesign,
                NewDesignData = newDesign
            };

            var changeItems = this.designChangeDetectionService.DetectDesignChanges(
                                                                                    newDesign,
                                                                                    currentDesign,
                                                                                    designCache,
                                                                                    context
                                                                                   );

            if (this.configuration.HostApplication == HostingApplicationType.Mcad)
            {
                // On MCAD, one warning is logged for each change model that violates constraints
                // and touches at least one component whose IsFree3DBody is false; changes whose
                // new object is not a BoardComponent do not count.
                changeItems.Where(c => c.ConstraintsViolation && c.Changes.Any(change => (change.NewObject as BoardComponent)?.IsFree3DBody == false))
                           .ToList()
                           .ForEach(c => errorHandlingService.LogWarning(string.Format(LocalizedStrings.MessageConstraintAppliedToMoveComponent, c.ObjectName)));
            }

            uiProgressData.Update(90);
            return changeItems;
        }

        /// <summary>
        /// Pulls the latest multiboard design, reads the current one for CurrentProject together
        /// with its server child projects (MCAD only, null elsewhere), stores both with an
        /// indication context and returns the multiboard diff. A missing revision is logged and
        /// returns null; a failed download leaves LatestDesignFromRepo null and the timestamp at
        /// DateTime.MinValue.
        /// </summary>
        public IList<DesignChangeItemsViewModel> DetectIncomingDesignChangesMba(UserActionsData actionsData, ServerEnvironment environment,
                                                                                UiProgressData uiProgressData)
        {
            if (this.autoTestService?.IsEnabled() != true)
            {
                this.analyticsService.TrackEvent("CoDesigner.Pull");
                this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.Multiboard" : "CoDesigner.ECAD.Pull.Multiboard");
            }

            var latestDesignRevision = this.GetLatestDesignRevision(this.GetOppositeDomain(this.configuration.RepositoryDomain),
                                                                    environment);
            if (latestDesignRevision == null)
            {
                string message = String.Format(LocalizedStrings.NoDesign0Side,
                                               GetDomainDisplayName(this.GetOppositeDomain(
                                                                        this.configuration
                                                                            .RepositoryDomain)));
                this.errorHandlingService.LogError(message);
                return null;
            }

            this.settingsService.UpdateSettingsByAllowedFeatures(this.serverConnectionService);
            var designCache =
                new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
            actionsData.LatestDesignFromRepo =
                this.PullDesignData<IMbaDesignData>(latestDesignRevision, environment.Connection,
                                                    designCache);
            actionsData.LatestDesignFromRepoTimeStamp = actionsData.LatestDesignFromRepo != null
                                                            ? latestDesignRevision.Timestamp
                                                            : DateTime.MinValue;

            var childProjects = this.GetServerChildProjectsForMba(this.projectService.CurrentProject);

            uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true);
            actionsData.CurrentDesign = this.multiboardDesignService.GetDesignData(
                                                                                   this.projectService.CurrentProject,
                                                                                    childProjects,
                                                                                   uiProgressData);

            uiProgressData.Update(LocalizedStrings.DetectionChanges, true);

            actionsData.CurrentIndicationBoardContext = new IndicationContext
                                                        {
                                                            Project = environment.Project,
                                                            CurrentDesignData = actionsData.CurrentDesign,
                                                            NewDesignData = actionsData.LatestDesignFromRepo
                                                        };

            return this.designChangeDetectionService.DetectMbaDesignChanges(
                                                                            actionsData.LatestDesignFromRepo as
                                                                                IMbaDesignData,
                                                                            actionsData.CurrentDesign as
                                                                                IMbaDesignData,
                                                                            designCache,
                                                                            childProjects);
        }

        /// <summary>
        /// Pulls the latest harness revision, reads the current harness through the harness service
        /// and returns the harness diff. A missing revision logs an error and returns null, and a
        /// null current harness returns null after LatestDesignFromRepo has already been set.
        /// </summary>
        public IList<DesignChangeItemsViewModel> DetectIncomingDesignChangesHarness(UserActionsData actionsData, ServerEnvironment environment,
                                                                        UiProgressData uiProgressData)
        {
            if (this.autoTestService?.IsEnabled() != true)
            {
                this.analyticsService.TrackEvent("CoDesigner.Pull");
                this.analyticsService.TrackEvent(this.configuration.HostApplication == HostingApplicationType.Mcad ? "CoDesigner.MCAD.Pull.Harness" : "CoDesigner.ECAD.Pull.Harness");
            }

            var latestDesignRevision = this.GetLatestDesignRevision(this.GetOppositeDomain(this.configuration.RepositoryDomain),
                                                                    environment);
            if (latestDesignRevision == null)
            {
                string message = String.Format(LocalizedStrings.NoDesign0Side,
                                               GetDomainDisplayName(this.GetOppositeDomain(
                                                                        this.configuration
                                                                            .RepositoryDomain)));
                this.errorHandlingService.LogError(message);
                return null;
            }

            this.settingsService.UpdateSettingsByAllowedFeatures(this.serverConnectionService);
            var designCache =
                new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService);
            actionsData.LatestDesignFromRepo =
                this.PullDesignData<IHarnessDesign>(latestDesignRevision, environment.Connection,
                                                    designCache);
            actionsData.LatestDesignFromRepoTimeStamp = actionsData.LatestDesignFromRepo != null
                                                            ? latestDesignRevision.Timestamp
                                                            : DateTime.MinValue;

            uiProgressData.Update(LocalizedStrings.ReadingCurrentDesign, true);
            var actualHarness = this.harnessDesignService.GetDesignData(this.projectService.CurrentProject,
                                                                        designCache, uiProgressData);
            if (actualHarness == null)
            {
                return null;
            }

            actionsData.CurrentDesign = actualHarness;

            uiProgressData.Update(LocalizedStrings.DetectionChanges, true);

            var changeItems = this.designChangeDetectionService.DetectHarnessDesignChanges(actionsData.LatestDesignFromRepo as IHarnessDesign,
                                                                              actionsData.CurrentDesign as IHarnessDesign,
                                                                              designCache);

            actionsData.CurrentIndicationBoardContext = new IndicationContext
                                                        {
                                                            Project = environment.Project,
                                                            CurrentDesignData = actionsData.CurrentDesign,
                                                            NewDesignData = actionsData.LatestDesignFromRepo
                                                        };

            return changeItems;
        }

        /// <summary>
        /// Public entry point that applies the list without forcing the fullscreen progress state.
        /// </summary>
        public void ApplyChanges(UserActionsData actionsData,
                                 IList<DesignChangeItemsViewModel> changes, 
                                 // Changelist items that failed to be applied to the design due to tolerance. Required by harness for different actions on second stage
                                 IList<DesignChangeItemsViewModel> notaccceptedChanges) =>
            ApplyChanges(actionsData, changes, false, notaccceptedChanges);

        /// <summary>
        /// Applies a selected change list to the host, by ProjectType, inside a progress run.
        /// Pending previews are cancelled and the server environment is resolved once before the
        /// run; with no environment, the action returns at once, but the error check after it still
        /// runs. A harness apply can schedule a second stage, and then the error popup is skipped.
        /// </summary>
        private void ApplyChanges(UserActionsData actionsData,
                                  IList<DesignChangeItemsViewModel> changes, bool forceFullscreenProgressState, 
                                  // Changelist items that failed to be applied to the design due to tolerance. Required by harness for different actions on second stage
                                  IList<DesignChangeItemsViewModel> notaccceptedChanges)
             {
            this.changeIndicationService.CancelAllChangePreviews();
            var uiProgressData = new UiProgressData();
            var environment = this.GetServerEnvironment();
            var secondStageScheduled = false;
            var progressVM = new ProgressVM(uiProgressData, false)
                             {
                                 OperationDescription = LocalizedStrings.ApplyingChanges, 
                                 OperationAction = () =>
                                 {
                                     uiService.ExceptionBarrier(() =>
                                     {
                                         if (environment == null)
                                         {
                                             return;
                                         }
                                         ServerSettingsLazyCache designCache;
                                         switch (environment.Project.ProjectType)
                                         {
                                             // Multiboard applies pass the board paths and
                                             // variants the caller collected in actionsData, and
                                             // no settings cache is built for them.
                                             case ProjectType.Mba:
                                                 this.multiboardDesignService?.ApplyChanges(environment.Project,
                                                     actionsData.CurrentDesign as IMbaDesignData,
                                                     actionsData.LatestDesignFromRepo as IMbaDesignData, changes,
                                                     actionsData.DefinedMbaPcbPaths, actionsData.DefinedPcbVariants, uiProgressData);
                                                 break;
                                             case ProjectType.Harness:
                                                 designCache = new ServerSettingsLazyCache(this.serverSettingsService,
                                                                                           this.serverConnectionService, this.errorHandlingService);
                                                 this.harnessDesignService?.ApplyChanges(environment.Project,
                                                     actionsData.CurrentDesign as IHarnessDesign,
                                                     actionsData.LatestDesignFromRepo as IHarnessDesign, changes,
                                                     designCache, notaccceptedChanges, out secondStageScheduled, uiProgressData);
                                                 break;
                                             case ProjectType.Pcb:
                                                 this.settingsService.UpdateSettingsByAllowedFeatures(
                                                     this.serverConnectionService);
                                                 designCache = new ServerSettingsLazyCache(this.serverSettingsService,
                                                                                               this.serverConnectionService, this.errorHandlingService);
                                                 var newDesignData = actionsData.LatestDesignFromRepo as IDesignData;
                                                 // When the MCAD domain's active project assembly id
                                                 // differs from the root assembly id, designs flagged
                                                 // IsRF20Design are refused with a logged error and
                                                 // nothing is applied.
                                                 if (this.hostingEnvironmentService.Domain == RepositoryDomain.Mcad &&
                                                     this.documentService.ActiveProjectContext.ProjectAssemblyId !=
                                                     this.documentService.ActiveProjectContext.RootAssemblyId &&
                                                     newDesignData.IsRF20Design)
                                                 {
                                                     this.errorHandlingService.LogError(LocalizedStrings
                                                                                              .ErrorMessageRFNotSupportedInMultiboard);
                                                     return;
                                                 }
                                                 boardDesignService.ApplyChangesToBoard(
                                                        GetApplicationSpecificDesignDataConfiguration(
                                                                                                      this.configuration.HostApplication,
                                                                                                      environment.Project,
                                                                                                      false,
                                                                                                      actionsData.CurrentDesign as IDesignData),
                                                                                        newDesignData, changes, designCache,
                                                                                        false,
                                                                                        uiProgressData
                                                                                       );

                                                boardDesignService.ClearDownloadedProjectModelsData(RegistryUtils.NotDeleteCachedDecals);
                                                // The same height-filter message box as after
                                                // checkout follows the apply.
                                                var componentTypesNotPassingByHeight = newDesignData.GetComponentTypesNotPassingByHeight(settingsService, measurementUnitsService);
                                                if (componentTypesNotPassingByHeight.Any())
                                                {
                                                    MessageBox.Show(
                                                                    string.Format(LocalizedStrings.MessageComponentsWhereIgnoredByHeight, componentTypesNotPassingByHeight.SelectMany(f => f.Components).Count()),     
                                                                    PlatformStrings.ProductName,
                                                                    MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Information);
                                                }
                                                break;
                                             default:
                                                 throw new Exception("Unknown project type.");
                                         }
                                     }, false);
                                 }, 
                                 ForceFullscreenProgressState = forceFullscreenProgressState
                             };

            uiService.ShowProgress(progressVM);
            
            if (!secondStageScheduled && errorHandlingService.WarningsAndErrors.Any())
            {
                if (this.autoTestService?.IsEnabled() != true)
                {
                    this.ShowCurrentErrors(false);
                }
            }
            
            if (environment != null)
            {
                this.documentService.UpdateView(environment.Project);
            }
        }

        /// <summary>
        /// Works only in demo mode, as reported by the connection or forced locally. It detects
        /// incoming changes and applies only the models whose ChangeType is "Added" and ObjectType
        /// is "Geometry", forcing the fullscreen progress state. Null changes, from a failure or a
        /// missing design, end it quietly.
        /// </summary>
        public void ApplyCopperVisibility()
        {
            if (!this.connectionService.Connection.IsDemoMode && !LocalSettingsUtils.ForceDemoMode)
            {
                return;
            }
            var data = new UserActionsData();
            bool canceled;
            bool noDesign;
            bool isCopperSettingsUpdated;

            var changes = this.DetectIncomingDesignChanges(data, out canceled, out noDesign, out isCopperSettingsUpdated);
            if (changes == null)
            {
                return;
            }
            
            this.ApplyChanges(data, changes.Where(model => model.ChangeType == "Added" && model.ObjectType == "Geometry").ToList(), true, new List<DesignChangeItemsViewModel>());
        }

        /// <summary>
        /// Runs CheckoutFromTestFiles, deletes the change-list file it wrote, then applies the
        /// subset named in the apply_file_name file. The file's first line is either all or
        /// comma-separated 1-based indexes into actionsData.Changes: "2, 5" applies the second and
        /// fifth change models, "all" applies every one, and an unparsable line such as "x" applies
        /// none.
        /// </summary>
        public void ApplyChangesFromTestFiles(UserActionsData actionsData)
        {
            if (this.CheckoutFromTestFiles(actionsData))
            {
                string exportChangelistFile = "";
                actionsData.Parameters.TryGetValue("export_file_name", out exportChangelistFile);
                if (!string.IsNullOrEmpty(exportChangelistFile))
                {
                    File.Delete(exportChangelistFile);
                }

                string applyChangeIndexFile = "";
                actionsData.Parameters.TryGetValue("apply_file_name", out applyChangeIndexFile);
                string[] applyChangelist = File.ReadAllLines(applyChangeIndexFile);
                // vals is a deferred query, so the line is split and parsed again on each Count,
                // First and Contains call; StrToIntDef maps any unparsable piece to -1, which
                // never matches an index.
                var vals = applyChangelist.FirstOrDefault().Split(',').Select(x => x == null ? -1 : StrToIntDef(x, -1));
                bool applyAll = 1 == vals.Count() && -1 == vals.First() && applyChangelist[0].Equals("all");
                var changesToApply = new List<DesignChangeItemsViewModel>();
                // Indexes start at 1 and follow the order in which CheckoutFromTestFiles stored
                // the changes.
                int id = 1;
                foreach (var change in actionsData.Changes)
                {
                    if (applyAll || vals.Contains(id))
                    {
                        changesToApply.Add(change);
                    }

                    id++;
                }

                settingsService.UpdateSettingsByAllowedFeatures(serverConnectionService);
                var designCache = new ServerSettingsLazyCache(this.serverSettingsService,
                                                              this.serverConnectionService, this.errorHandlingService);
                // The apply uses a new ProjectData with an empty ID and the Name TestProject,
                // together with the current design left by the checkout.
                this.boardDesignService.ApplyChangesToBoard(
                    this.GetApplicationSpecificDesignDataConfiguration(this.configuration.HostApplication, new ProjectData() { ID = "", Name= "TestProject" }, false, actionsData.CurrentDesign as IDesignData),
                    actionsData.LatestDesignFromRepo as IDesignData, changesToApply, designCache, false);
                this.boardDesignService.ClearDownloadedProjectModelsData(RegistryUtils.NotDeleteCachedDecals);
                this.boardDesignService.ClearCachedBoardDesignDecals(RegistryUtils.NotDeleteCachedDecals);
            }
        }

        /// <summary>
        /// On the MCAD host, it fetches the project's child projects on a pool thread and blocks on
        /// Result, so a failure surfaces as an AggregateException; other hosts get null, which the
        /// multiboard calls receive unchanged.
        /// </summary>
        private List<ProjectData> GetServerChildProjectsForMba(ProjectData project)
        {
            if (this.hostingEnvironmentService.HostApp == HostingApplicationType.Mcad)
            {
                var task = Task.Run(() =>
                {
                    return this.repositoryService.GetChildProjects(this.serverConnectionService.Connection,
                        project.ID);
                });

                return task.Result;
            }

            return null;
        }

        /// <summary>
        /// Reads the open board in local-files test mode and exports it to destFileName, recording
        /// the path as export_file_name. Model export stays on unless export_3d_models is exactly
        /// "false", which is the same outcome ExportToTestFiles reaches with the opposite test.
        /// Unlike that method, it throws InformationMessageException when no board is open and
        /// refreshes RepositoryID through the imported connectionService.
        /// </summary>
        public void SaveDataModelToFile(UserActionsData actionsData, string destFileName)
        {
            var uiProgressData = new UiProgressData();
            bool exportComponentModels =
                                    !actionsData.Parameters.TryGetValue("export_3d_models", out var val) || !val.Equals("false");
            var designCache = new ServerSettingsLazyCache(this.serverSettingsService,
                                                        this.serverConnectionService, this.errorHandlingService);
            // The environment's project takes precedence over CurrentProject, and one of the two
            // must exist for the RepositoryID assignment that follows.
            var project = actionsData.Environment?.Project ?? this.projectService.CurrentProject;
            project.RepositoryID = this.connectionService.CheckConnectionStatus(false, false).GetRepositoryId();
            var designDataConfiguration = new DesignDataConfiguration
            {
                Export3DBodyModelsToFolder = exportComponentModels,
                ApplicationSpecificConfiguration =
                    this.GetApplicationSpecificDesignDataConfiguration(
                                this.configuration.HostApplication,
                                project),
                LocalFilesTestMode = true
            };
            actionsData.CurrentDesign = this.boardDesignService.GetDesignData(designDataConfiguration,
                                                            designCache, uiProgressData);
            if (actionsData.CurrentDesign == null)
            {
                throw new InformationMessageException("No board design is currently open.");
            }

            actionsData.Parameters.Add("export_file_name",
                                        destFileName);
            using (
                    var fileStream = new FileStream(destFileName, FileMode.Create,
                                                    FileAccess.Write))
            {
                uiProgressData?.Update(LocalizedStrings.ExportingData, true);
                this.designExportService.ExportDesign(
                                                        actionsData.CurrentDesign as IDesignData, fileStream);
            }
        }

        /// <summary>
        /// Sends the callback synchronously to the context created in Initialize, so the caller
        /// blocks until it has run. It returns false if the callback or the send throws, and true
        /// otherwise, including when no context exists and nothing ran.
        /// </summary>
        public bool RunCommandInUIThread(SendOrPostCallback calback)
        {
            try
            {
                if (this.uiContext != null)
                {
                    this.uiContext.Send(calback, null);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks out a named server project into targetProjectName without a selection dialog. It
        /// throws while a project is open, matches the name exactly with First, and turns a missing
        /// name into ArgumentException. The local folder, model name and full path come from the
        /// arguments, followed by the same type dispatch as CheckoutLocalProjectFromServer but
        /// without the up-front license check or the error popup; the harness second-stage flag is
        /// discarded.
        /// </summary>
        public bool CheckoutLocalProjectFromServerSilent(UserActionsData actionsData, string serverProjectName, string targetProjectName, bool isMultiboard)
        {
            actionsData.Environment = null;
            if (this.projectService.CurrentProject != null)
            {
                throw new InformationMessageException(LocalizedStrings
                                                          .CloseTheProjectBeforeCheckout);
            }

            var connection = this.serverConnectionService.CheckConnectionStatus(false, false);
            if (connection == null)
            {
                return false;
            }

            ProjectData selectedProject = null;
            var availableProjects = this.projectService.GetAvailableProjects(connection);
            try
            {
                selectedProject = availableProjects.First(p => p.Name.Equals(serverProjectName));
            }
            catch (InvalidOperationException)
            {
                throw new ArgumentException("The project \"" + serverProjectName + "\" does not exist on the server");
            }
           
            if (selectedProject == null)
            {
                return false;
            }
            // LocalFolder is the directory part of targetProjectName, so C:\p\Board.x gives C:\p,
            // while ProjectFullPath keeps the whole path.
            selectedProject.LocalFolder = Path.GetDirectoryName(targetProjectName);
            selectedProject.ModelName = serverProjectName;

            selectedProject.RepositoryID = connection.GetRepositoryId();
            selectedProject.ProjectFullPath = targetProjectName;

            var uiProgressData = new UiProgressData();
            errorHandlingService.ClearLog();
            var result = false;
            connection = this.serverConnectionService.CheckConnectionStatus(true, false);
            var progressVM = new ProgressVM(uiProgressData, false)
                             {
                                 OperationDescription = LocalizedStrings.CreatingPcbAssembly, 
                                 OperationAction = () =>
                                 {
                                     documentService.DocumentNotificationsSuspended = true;
                                     this.uiService.ExceptionBarrier(() =>
                                     {
                                         var projectType = selectedProject.ProjectType;
                                         switch (projectType)
                                         {
                                             case ProjectType.Mba:
                                                 result = CheckoutLocalMbaProjectFromServer(selectedProject,
                                                        connection, actionsData,
                                                        uiProgressData, false, false);
                                                 break;
                                             case ProjectType.Harness:
                                                 bool temp;
                                                 result = CheckoutLocalHarnessProjectFromServer(selectedProject,
                                                        connection, actionsData,
                                                        uiProgressData, false, false, out temp);
                                                 break;
                                             default:
                                                 result = CheckoutLocalPcbProjectFromServer(selectedProject,
                                                                                           connection, actionsData,
                                                                                           uiProgressData);
                                                 break;
                                         }
                                     }, false);
                                 }
                             };

            this.uiService.ShowProgress(progressVM);
            this.documentService.DocumentNotificationsSuspended = false;
            actionsData.Environment = result
                                          ? new ServerEnvironment {Connection = connection, Project = selectedProject}
                                          : null;
            return result;
        }

        /// <summary>
        /// Formats one change as a header, with the designator when present, the change type and
        /// the outline details when present. A blank line follows, then the property diff of
        /// BoardObject as Expected against NewObject as Actual, starting at indent 1, with trailing
        /// newlines removed.
        /// </summary>
        private string DesignChangeItemToString(DesignChangeItem change, int maxIndent = 4)
        {
            return
                (("DesignChangeItem: { " 
                    + (change.ObjectDesignator != null ? "Designator = " + change.ObjectDesignator + ", " : "") 
                    + string.Format("ChangeType = {0}", change.ChangeType)
                    + (!string.IsNullOrEmpty(change.BoardOutlineChangeDetails) ? "Details = " + change.BoardOutlineChangeDetails + ", " : "")).TrimEnd(' ').TrimEnd(',') + " }}"
                    + "\n\n"
                    + CompareObjectsToString(change.BoardObject, "Expected", change.NewObject, "Actual", 1, maxIndent)).TrimEnd('\n');
        }

        // Compares properties from left object to properties of right object
        public string CompareObjectsToString(object left, string leftName, object right, string rightName, int indent = 0, int maxIndent = 4)
        {
            // If both values are null, the result is empty. A single null, differing runtime
            // types, unequal strings, and unequal primitives, enums or decimals each give one
            // line. Other objects recurse over their public properties while indent is below
            // maxIndent, and get a header only when some property differs. For example, ints 3 and
            // 4 named Expected and Actual at indent 1 give a tab followed by diff values [Expected
            // = 3] and [Actual = 4];
            string result = "";
            if (left != null || right != null)
            {
                if (left == null)
                {
                    result += string.Format(
                        "diff values [{0} = null] and [{1} = {2}];"
                                          , leftName, rightName, right);
                }
                else if (right == null)
                {
                    result += string.Format(
                        "diff values [{0} = {1}] and [{2} = null];"
                                          , leftName, left, rightName);
                }
                else if (left.GetType() != right.GetType())
                {
                    result +=
                        "diff types [type of " + leftName + " = " + left.GetType().Name
                         + "] and [type of " + rightName + " = " + right.GetType().Name + "];";
                }
                else if (left.GetType() == typeof (string) && !left.Equals(right))
                {
                    result += string.Format(
                        "diff values [{0} = \"{1}\"] and [{2} = \"{3}\"];"
                                          , leftName, left, rightName, right);
                }
                else if (left.GetType().IsPrimitive || left.GetType().IsEnum || left.GetType() == typeof (decimal))
                {
                    // primitive type
                    if (!left.Equals(right))
                    {
                        result += string.Format(
                            "diff values [{0} = {1}] and [{2} = {3}];"
                                              , leftName, left, rightName, right);
                    }
                }
                else
                {
                    // complex object
                    string objectProps = "";
                    // Equal strings fail the string test above and land here: their Length
                    // compares equal and the indexer property throws into the empty catch, so they
                    // still produce no text. A complex value reached at indent maxIndent is not
                    // expanded, so with the default of 4, a call starting at indent 1 reports
                    // nothing for objects three levels down.
                    foreach (PropertyInfo propertyInfo in left.GetType().GetProperties())
                    {
                        try
                        {
                            if (indent < maxIndent)
                            {
                                objectProps += "\n" + CompareObjectsToString(propertyInfo.GetValue(left),
                                                                             propertyInfo.Name,
                                                                             propertyInfo.GetValue(right),
                                                                             propertyInfo.Name,
                                                                             indent + 1,
                                                                             maxIndent);
                            }
                        }
                        catch { }
                        // Trimming after each property removes the newline left by a property
                        // without differences, so only real differences accumulate.
                        objectProps = objectProps.TrimEnd('\n');
                    }
                    if (objectProps != "")
                    {
                        result += "diff objects [" + leftName + "] and [" + rightName + "]:" + objectProps;
                    }
                }
            }
            
            // An empty result becomes only tabs, which the second trim removes, so a call with no
            // differences returns an empty string at any indent.
            result = new string('\t', indent) + result.TrimEnd('\n');
            result = result.TrimEnd('\t');
            
            return result;
        }

        /// <summary>
        /// Imports two design files, treating file1 as the incoming design and file2 as the current
        /// one, and formats every individual change with DesignChangeItemToString. Any exception, a
        /// missing file included, returns false with the message and the stack trace as the two
        /// result lines.
        /// </summary>
        public bool DetectDesignChangesFromFile(string file1, string file2, out List<string> result, int maxIndent = 4)
        {
            try
            {
                var designCache = new ServerSettingsLazyCache(this.serverSettingsService,
                                                              this.serverConnectionService, this.errorHandlingService);
                IDesignData loadedDesign, currentDesign;
                List<DesignChangeItem> details = new List<DesignChangeItem>();
                using (
                    var inputFileStream = new FileStream(file1, FileMode.Open,
                                                         FileAccess.Read))
                {
                    loadedDesign = designImportService.ImportDesign(
                        inputFileStream, new DataImportContext(), designCache);
                }
                using (
                    var inputFileStream = new FileStream(file2, FileMode.Open,
                                                         FileAccess.Read))
                {
                    currentDesign = designImportService.ImportDesign(
                        inputFileStream, new DataImportContext(), designCache);
                }

                details = this.designChangeDetectionService.DetectDesignChanges(
                                loadedDesign, currentDesign, designCache)
                                .SelectMany(m => m.Changes)
                                .ToList()
                                .ToList();
                result = details.Select(c => DesignChangeItemToString(c, maxIndent)).ToList();
                return true;
            }
            catch (Exception ex)
            {
                result = new List<string>(){ ex.Message, ex.StackTrace };
                return false;
            }
        }

        /// <summary>
        /// Clears the cached board design decals, passing RegistryUtils.NotDeleteCachedDecals as
        /// the checkout and creation paths do.
        /// </summary>
        public void UserActionPostBuild()
        {
            this.boardDesignService.ClearCachedBoardDesignDecals(RegistryUtils.NotDeleteCachedDecals);
        }
    }
}
