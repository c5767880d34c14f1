/*
 * Wires a container from ContainerHelper's server-side registrations, HostFake objects and the
 * view models themselves, then drives the open dialog's server category against a StandInServer
 * holding two projects. The category's InitializeCommand starts the pane loading, and the test
 * awaits the pane's Completion before reading CurrentView, so it sees the finished list. The
 * parameter tests need no container: they build a ProjectParametersCategorizer by hand, feed it
 * name and value pairs, and pass the Project group on to FilesParametersFactory, which turns file
 * counts into icon entries.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using ComponentSyncServer;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Enums;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.NavigationCategories;
using LocationType = Melnotro.ProjectDialogs.Interfaces.Enums.LocationType;
using Melnotro.ProjectDialogs.X2.Mappers;
using Melnotro.Tests.EdpUI;
using Xunit;

namespace Melnotro.Tests.ProjectDialogsUI
{
    /// <summary>
    /// The project dialogs' view models as their containers join them: the open dialog's server
    /// place listing the projects of the server stand-in, and the rules of a project's parameters
    /// in its details.
    /// </summary>
    public class ProjectDialogsUITests
    {
        /// <summary>
        /// The open dialog's server place as 129's container registers it, on the server side of
        /// 126 and host fakes; the dialog services are left out (their window type needs WPF, which
        /// Mono lacks).
        /// </summary>
        internal static IContainer Container(StandInServer server)
        {
            var builder = new ContainerBuilder();
            Melnotro.ProjectDialogs.SYRINEX.ContainerHelper.Register(builder);
            // Connected and logged in read true; any other member whose name starts with get_Is or
            // GetIs answers false, so boolean flags come back false rather than null, and
            // everything else is null.
            builder.RegisterInstance(HostFake<IActiveConnectionProvider>.Of((m, a) => m switch
            {
                "get_IsConnected" or "get_LoggedIn" => true,
                "GetProjectServiceUrl" => server.Address + "/projects/projects.asmx",
                "GetServerName" => "Stand-in server",
                _ => m.StartsWith("get_Is") || m.StartsWith("GetIs") ? false : (object)null
            }));
            builder.RegisterInstance(HostFake<ISessionProvider>.Of((m, a) => server.SessionId));
            builder.RegisterInstance(HostFake<IShareManagerProvider>.Of((m, a) => null));
            builder.RegisterInstance(HostFake<IIconProvider>.Of((m, a) => "icon.png"));
            // Only IsSupportedProjectType is true; every other member starting with Is is false.
            builder.RegisterInstance(HostFake<IProjectService>.Of((m, a) => m == "IsSupportedProjectType" ? true : m.StartsWith("Is") ? false : (object)null));
            // GetRepositories answers an empty array, not null.
            builder.RegisterInstance(HostFake<IVersionControlProvider>.Of((m, a) => m == "GetRepositories" ? new Repository[0] : (object)null));
            // Every menu-manager member answers a new empty menu list.
            builder.RegisterInstance(HostFake<IRcsMenuManager>.Of((m, a) => new System.Collections.Generic.List<Melnotro.ProjectDialogs.Interfaces.Dto.MenuItem>()));
            builder.RegisterInstance(HostFake<IDefaultsProvider>.Of((m, a) => m == "GetDesignExplorerRegistryPath" ? @"Software\Melnotro.Tests\ProjectDialogs" : (object)null));
            builder.RegisterInstance(HostFake<IMainDialogService>.Of((m, a) => null));
            builder.RegisterInstance(HostFake<IDialogCommands>.Of((m, a) => null));
            builder.RegisterType<ProjectTypeMapper>().As<IProjectTypeMapper>();
            // These four are SingleInstance, so within one container whatever resolves them shares
            // one settings manager, one selected-item manager, one context menu and one factory.
            builder.RegisterType<UISettingsManager>().As<IUISettingsManager>().SingleInstance();
            builder.RegisterType<SelectedItemManagerViewModel>().As<ISelectedItemManagerViewModel>().SingleInstance();
            builder.RegisterType<ManagedProjectContextMenuViewModel>().SingleInstance();
            builder.RegisterType<ProjectViewModelFactory>().SingleInstance();
            // The view models below give a new instance on each resolve.
            builder.RegisterType<ManagedFlatBrowseViewModel>();
            builder.RegisterType<ManagedFolderBrowseViewModel>();
            builder.RegisterType<ManagedSearchViewModel>();
            builder.RegisterType<ManagedSearchOrBrowseViewModel>();
            return builder.Build();
        }

        [Fact]
        public async Task The_open_dialogs_server_place_lists_the_servers_projects()
        {
            using var server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "pdlg-" + Guid.NewGuid().ToString("N")));
            server.Start();
            server.AddProject("P1", "Main Board", "R1", "the main board");
            server.AddProject("P2", "Harness", "R1");
            using var container = Container(server);
            var pane = container.Resolve<ManagedSearchOrBrowseViewModel>();
            // The category is of Server type at a Workspace location, titled with the pane's
            // server name and holding the pane.
            var category = new NavigationCategoryViewModel(pane.ServerName, NavigationCategoryType.Server, LocationType.Workspace, pane);

            category.InitializeCommand.Execute(null);
            // Awaiting Completion lets the load the command started finish before CurrentView is
            // read.
            await pane.Completion;

            var list = Assert.IsType<ManagedFlatBrowseViewModel>(pane.CurrentView);
            // ErrorMessage is the failure text, so a failed load reports why.
            Assert.False(pane.IsError, pane.ErrorMessage);
            // Names are sorted before comparing, since the order the server lists them in is not
            // checked.
            Assert.Equal(new[] { "Harness", "Main Board" }, list.Projects.Select(p => p.Name).OrderBy(n => n));
            Assert.Equal("the main board", list.Projects.Single(p => p.Guid == "P1").Description);
            Assert.Equal(2, list.TotalCount);
        }
        [Fact]
        public void A_projects_parameters_are_grouped_its_vias_combined_and_its_files_counted_with_their_kinds()
        {
            var settings = new ProjectParametersUiSettings();
            // The first factory takes no parameter and the second wraps one; both share one
            // settings object.
            var categorizer = new ProjectParametersCategorizer(() => new GroupedParameterViewModel(settings),
                dto => new GroupedParameterViewModel(dto, settings));
            ManagedProjectParameter P(string name, string value) => new ManagedProjectParameter { ParameterName = name, ParameterValue = value };

            // The output orders by group, Design, Layer Stack, Project, then Custom, with Revision
            // fitting no known group and landing in Custom; inside Project the three file counts
            // come before Type of project. Blind via count is combined with Buried via count, and
            // with none given the combined value is 4/0.
            var grouped = categorizer.Categorize(new[]
            {
                P("Revision", "B"), P("SCH files", "3 files"), P("Blind via count", "4"), P("Number of nets", "120"),
                P("PCB files", "1 file"), P("Type of project", "Hierarchical"), P("BOM files", "many files")
            });
            // The icon HostFake answers its first argument plus .ico, so each IconPath shows the
            // kind key the factory asked with: SCH, PCB, BOM.
            var files = new FilesParametersFactory(HostFake<IIconProvider>.Of((m, a) => (string)a[0] + ".ico"))
                .FromProjectCategoryParameters(grouped.Where(p => p.Group == "Project")).ToList();

            Assert.Equal(new[] { "Number of nets", "Blind via count/Buried via count", "SCH files", "PCB files", "BOM files", "Type of project", "Revision" },
                grouped.Select(p => p.Name));
            Assert.Equal(new[] { "Design", "Layer Stack", "Project", "Project", "Project", "Project", "Custom" }, grouped.Select(p => p.Group));
            Assert.Equal("4/0", grouped[1].Value);
            // "3 files" and "1 file" give their leading numbers; "many files" has none and counts
            // as 0.
            Assert.Equal(new[] { "3", "1", "0" }, files.Select(f => f.FileCount));
            // The schematic text joins the count and kind to the lower-cased project type with an
            // en dash.
            Assert.Equal("3 schematic files \u2013 hierarchical type", files[0].IconText);
            Assert.Equal("1 PCB file", files[1].IconText);
            Assert.Equal(new[] { "SCH.ico", "PCB.ico", "BOM.ico" }, files.Select(f => f.IconPath));
        }

        [Fact]
        public void The_project_groups_parameters_can_be_collapsed()
        {
            var settings = new ProjectParametersUiSettings();
            var schFiles = new ProjectParametersCategorizer(() => new GroupedParameterViewModel(settings), dto => new GroupedParameterViewModel(dto, settings))
                .Categorize(new[] { new ManagedProjectParameter { ParameterName = "SCH files", ParameterValue = "2 files" } }).Single();

            // IsExpanded can be set on a Project-group entry and reads back as set.
            schFiles.IsExpanded = false;

            Assert.False(schFiles.IsExpanded);
        }
    }
}
