/*
 * Registers the workflow commands with the host's command launcher and shares one workflow server
 * liaison among them. Each command name maps to a factory that builds a fresh command object on
 * every run. The popup and the task list panel are built lazily by the first run that reads them
 * and then reused. Commands that return data append a Result entry to the parameter builder, and
 * the menu state callback fills the host's ref arguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using DXP;
using Workflow;
using Workflow.Command;
using Workflow.Command.PartRequest;
using Workflow.Command.ProjectActivity;
using Workflow.Command.ProjectCreation;
using Workflow.Util;
using Workflow.Views;
using Workflow.ViewModels;

namespace CSharpPlugin
{
    /// <summary>
    /// The workflow module: registers the commands CommandNames names. The task list panel and the
    /// browser pop-up are made on the first command that needs them; each command runs against the
    /// one liaison to the vault's workflow service. Commands that answer (a menu state, the part
    /// requests) write Result=... into the parameters.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        private const string PanelName = "WorkflowPanel";

        /// <summary>
        /// Created with the module and handed to the popup, the panel and every command, so all of
        /// them reach the server through the same object.
        /// </summary>
        private readonly WorkflowServerLiaison workflowServer = new WorkflowServerLiaison();
        /// <summary>
        /// Shared by reference: each ShowProjectReleaseView run adds its command here, and every
        /// ProjectReleaseCommand holds this same list, so it sees every view made so far, including
        /// later ones.
        /// </summary>
        private readonly List<ShowProjectReleaseViewCommand> showProjectReleaseViewCommands = new List<ShowProjectReleaseViewCommand>();
        private BrowserPopupViewModel popup;
        private WorkflowPanelForm panel;

        public PluginServerModule(IClient argClient, string argModuleName) : base(argClient, argModuleName)
        {
        }

        /// <summary>
        /// Returns null for every kind and file name; this module makes no document instances of
        /// its own.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        /// <summary>
        /// Built on first read: it makes the window, keeps the window's view model and wires in the
        /// liaison. Later reads return the same view model.
        /// </summary>
        private BrowserPopupViewModel Popup
        {
            get
            {
                if (popup == null)
                {
                    popup = new BrowserPopupWindow().ViewModel;
                    popup.WorkflowServer = workflowServer;
                }
                return popup;
            }
        }

        /// <summary>
        /// Follows the same lazy pattern as Popup. Only RefreshTasklist reads it, so the panel
        /// exists only once that command has run.
        /// </summary>
        private WorkflowPanelForm Panel
        {
            get
            {
                if (panel == null)
                {
                    panel = new WorkflowPanelForm();
                    panel.ViewModel.WorkflowServer = workflowServer;
                }
                return panel;
            }
        }

        protected override void InitializeCommands()
        {
            // Cast to the concrete launcher to use its RegisterCommand; a launcher of another type
            // would throw InvalidCastException here.
            var launcher = (CommandLauncher)CommandLauncher;
            // The factory runs inside the handler, so each execution gets a new command and
            // touches Popup or Panel only at that moment. The parameter builder is passed on as a
            // string, and no state callback is set.
            void Register(string name, Func<ISimpleCommand> command) =>
                launcher.RegisterCommand(name, (view, parameters) => command().Execute(view, parameters.ToString()), null);

            Register(CommandNames.OpenInSystemWebBrowser, () => new OpenInSystemWebBrowserCommand());
            Register(CommandNames.OpenAttachmentFromServer, () => new OpenAttachmentFromServerCommand());
            Register(CommandNames.BrowseFolders, () => new BrowseFoldersCommand(Popup, workflowServer));
            Register(CommandNames.BrowseMultipleReleasedItems, () => new BrowseMultipleReleasedItemsCommand(Popup, workflowServer));
            Register(CommandNames.SelectDirectory, () => new SelectDirectoryCommand(Popup, workflowServer));
            Register(CommandNames.OpenProject, () => new OpenProjectCommand(Popup, workflowServer));
            Register(CommandNames.UploadAttachment, () => new UploadAttachmentCommand(Popup, workflowServer));
            Register(CommandNames.ShowProjectReviewPackager, () => new ShowProjectReviewPackagerCommand(Popup, workflowServer));
            Register(CommandNames.SelectProjectTemplate, () => new SelectProjectTemplateCommand(Popup, workflowServer));
            Register(CommandNames.SelectRepositoryPath, () => new SelectRepositoryPathCommand(Popup, workflowServer));
            Register(CommandNames.HandleProjectConversion, () => new HandleProjectConversionCommand(Popup, workflowServer));
            Register(CommandNames.GetSubdirectoriesNamesFromDirectory, () => new GetSubdirectoriesNamesFromDirectoryCommand(Popup, workflowServer));
            Register(CommandNames.CreateComponent, () => new CreateComponentCommand(Popup, workflowServer));
            Register(CommandNames.EditComponent, () => new EditComponentCommand(Popup, workflowServer));
            Register(CommandNames.InitializeEdaPublish, () => new InitializeEdaPublishCommand(Popup, workflowServer, new HttpClientFactory()));
            // Reading Panel here creates the panel on this command's first run, so its browser
            // view model exists to be refreshed.
            Register(CommandNames.RefreshTasklist, () => new RefreshTasklistCommand(Popup, workflowServer, Panel.ViewModel.BrowserViewModel));
            Register(CommandNames.StartPartRequestUsingDefaults, () => new StartPartRequestUsingDefaultsCommand(Popup, workflowServer));
            Register(CommandNames.StartPartRequestFromPartData, () => new StartPartRequestFromPartDataCommand(Popup, workflowServer));
            Register(CommandNames.StartPartRequestFromSupplierSearch, () => new StartPartRequestFromSupplierSearchCommand(Popup, workflowServer));
            Register(CommandNames.SubmitRequest, () => new SubmitRequestCommand(Popup, workflowServer));
            Register(CommandNames.CreateProject, () => new CreateProjectCommand(Popup, workflowServer));
            Register(CommandNames.ProjectActivity, () => new ProjectActivityCommand(Popup, workflowServer));
            Register(CommandNames.ConvertToManagedProject, () => new ConvertToManagedProjectCommand(Popup, workflowServer));
            Register(CommandNames.CloneManagedProject, () => new CloneManagedProjectCommand(Popup, workflowServer));
            // Receives the shared list, not a copy, so views added after registration are visible
            // to it.
            Register(CommandNames.ProjectRelease, () => new ProjectReleaseCommand(Popup, workflowServer, showProjectReleaseViewCommands));
            Register(CommandNames.ShowProjectReleaseView, () =>
            {
                var command = new ShowProjectReleaseViewCommand(Popup, workflowServer);
                showProjectReleaseViewCommands.Add(command);
                return command;
            });

            // The execute handler is empty; this entry exists for its state callback, which drives
            // the menu item.
            launcher.RegisterCommand(CommandNames.ManagedProjectMenu, (view, parameters) => { }, GetState_ManagedProjectMenu);
            // Needs no popup. The command's string is appended to the caller's builder through
            // SetResult, so the host can read it back.
            launcher.RegisterCommand(CommandNames.GetPartRequests, (view, parameters) =>
                SetResult(parameters, new GetPartRequestsCommand(workflowServer).Execute()), null);
            launcher.RegisterCommand(CommandNames.NewProject, (view, parameters) => CommandHelper.NewProject(), null);
            // The three popup entries share ShowTaskPopupCommand and differ only in the kind text
            // and the route. The address lambda receives an id and a session id and turns the
            // liaison's workflow address into an absolute URI string.
            launcher.RegisterCommand(CommandNames.ShowTask, (view, parameters) =>
                new ShowTaskPopupCommand(Popup).Execute(parameters.ToString(), "Task",
                    (id, sid) => workflowServer.CustomWorkflowAddress($"/v1.0/melnotroDesigner/task&id={id}&sessionId={sid}").AbsoluteUri), null);
            launcher.RegisterCommand(CommandNames.ShowProcessInstance, (view, parameters) =>
                new ShowTaskPopupCommand(Popup).Execute(parameters.ToString(), "Process",
                    (id, sid) => workflowServer.CustomWorkflowAddress($"/v1.0/melnotroDesigner/process&id={id}&sessionId={sid}").AbsoluteUri), null);
            launcher.RegisterCommand(CommandNames.CreateProcess, (view, parameters) =>
                new ShowTaskPopupCommand(Popup).Execute(parameters.ToString(), "Process",
                    (id, sid) => workflowServer.CustomWorkflowAddress($"/v1.0/melnotroDesigner/startProcess&processDefinitionId={id}&sessionId={sid}").AbsoluteUri), null);
        }

        /// <summary>
        /// Appends a Result entry and adds a bar separator only when text is already present: an
        /// empty builder gives "Result=x", while "A=1" becomes "A=1|Result=x".
        /// </summary>
        private static void SetResult(StringBuilder parameters, string result)
        {
            parameters.Append(parameters.Length == 0 ? "" : "|").Append("Result=").Append(result);
        }

        private void GetState_ManagedProjectMenu(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled,
            ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            // Copies enabled, checked and visible from the command's state for the current
            // parameters.
            GetStateResult state = new ManagedProjectMenuCommand().GetState(argParameters.ToString());
            argEnabled = state.Enabled;
            argChecked = state.Checked;
            argVisible = state.Visible;
            // Cleared first, so the caption replaces whatever the host passed in rather than being
            // added to it.
            argCaption.Clear().Append(state.Caption);
        }
    }
}
