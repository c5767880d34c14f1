/*
 * Composes the collaboration panel's main and home view models with MEF, around service objects
 * whose members answer from dictionaries keyed by member name. Property getters are keyed as get_
 * plus the property name, and each entry receives the call's arguments. The theory maps
 * combinations of sign-in, server connection, licence, collaboration support, WIP sharing,
 * document kind, the multiboard feature and workspace type to the panel state the main view model
 * reports. The fact drives a pull through PullActionViewModel and checks what reaches the home
 * view model and the settings service, for a pull that succeeds and one that throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Melnotro.Designer.Mechatronic.Composition;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Panel.PullActions;
using Melnotro.Melmedex.Collaboration.Panel.UI;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels;
using CollaborationDomain = Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy.Domain;
using Melnotro.Tests.GalroZo;
using Xunit;
using ContractsConnection = Melnotro.Designer.Mechatronic.Contracts.IServerConnectionService;
using PanelConnection = Melnotro.Melmedex.Collaboration.Common.IServerConnectionService;

namespace Melnotro.Tests.MelmedexCollaborationPanel
{
    /// <summary>
    /// The collaboration panel's view models (008) composed as the module composes them (MEF, the
    /// designer's composition service); the sign-in, server, project and settings services answered
    /// plainly.
    /// </summary>
    public class CollaborationPanelTests
    {
        /// <summary>
        /// A null answers argument becomes an empty dictionary, so Fake can be called with no
        /// answers at all.
        /// </summary>
        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers = null) =>
            HostObject.Of<T>(answers ?? new Dictionary<string, Func<object[], object>>());

        private static CompositionContainer Compose(PanelConnection connection, IProjectManagerService projects,
            ContractsConnection contractsConnection)
        {
            // The catalog holds only these three types, so every other import they need must be
            // supplied below as an exported value, or composition fails.
            var container = new CompositionContainer(new TypeCatalog(
                typeof(ComponentCompositionService), typeof(MainViewModel), typeof(HomeViewModel)));
            // The container exports itself, so parts that import a CompositionContainer get this
            // same container.
            container.ComposeExportedValue(container);
            container.ComposeExportedValue(connection);
            container.ComposeExportedValue(projects);
            container.ComposeExportedValue(contractsConnection);
            // These three services get no answers, so every test here runs without relying on
            // their members.
            container.ComposeExportedValue(Fake<IUserActionsServiceEdb>());
            container.ComposeExportedValue(Fake<IUserManagerService>());
            container.ComposeExportedValue(Fake<IPlatformProjectService>());
            return container;
        }

        /// <summary>
        /// The rows show which condition wins. Not signed in gives NoLoggedIn whatever else holds.
        /// Signed in without a server connection gives NoRepository, or NoWorkspaceConnections when
        /// the only workspace is Cloud. A WIP-shared project wins even without a connection. A
        /// connected server without the licence gives UnavailableWorkspace. Missing collaboration
        /// support, or a MultiBoardAssembly without the multiboard feature, gives
        /// ServerUnsupportsCollaboration. Only the last row reaches Connected.
        /// </summary>
        [Theory]
        [InlineData(false, false, true, true, false, "PCB", true, WorkspaceConnectionType.Norm, CoDesignerPanelState.NoLoggedIn)]
        [InlineData(true, false, true, true, false, "PCB", true, WorkspaceConnectionType.Norm, CoDesignerPanelState.NoRepository)]
        [InlineData(true, false, true, true, false, "PCB", true, WorkspaceConnectionType.Cloud, CoDesignerPanelState.NoWorkspaceConnections)]
        [InlineData(true, false, true, true, true, "PCB", true, WorkspaceConnectionType.Norm, CoDesignerPanelState.WipSharedProject)]
        [InlineData(true, true, false, true, false, "PCB", true, WorkspaceConnectionType.Norm, CoDesignerPanelState.UnavailableWorkspace)]
        [InlineData(true, true, true, false, false, "PCB", true, WorkspaceConnectionType.Norm, CoDesignerPanelState.ServerUnsupportsCollaboration)]
        [InlineData(true, true, true, true, false, "MultiBoardAssembly", false, WorkspaceConnectionType.Norm, CoDesignerPanelState.ServerUnsupportsCollaboration)]
        [InlineData(true, true, true, true, false, "MultiBoardAssembly", true, WorkspaceConnectionType.Desktop, CoDesignerPanelState.Connected)]
        public void PanelStateFollowsSignInServerLicenceAndSupport(bool loggedIn, bool serverConnection, bool licence,
            bool collaboration, bool wipShared, string documentKind, bool multiboardAllowed, WorkspaceConnectionType workspace,
            CoDesignerPanelState expected)
        {
            var connection = Fake<PanelConnection>(new Dictionary<string, Func<object[], object>>
            {
                ["get_IsLoggedIn"] = a => loggedIn,
                ["get_IsServerConnection"] = a => serverConnection,
                ["get_IsWorkspaceAccountLicenseAvailable"] = a => licence,
                ["get_CollaborationSupport"] = a => collaboration,
                ["GetWorkspaces"] = a => new[] { new WorkspaceConnectionInfo("Team", "ws-1", workspace) },
            });
            var projects = Fake<IProjectManagerService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_CurrentProjectIsWipShared"] = a => wipShared,
                ["get_CurrentDocumentKind"] = a => documentKind,
                ["get_CurrentProjectIsManaged"] = a => true,
            });
            var features = Fake<ContractsConnection>(new Dictionary<string, Func<object[], object>>
            {
                ["IsFeatureAllowed"] = a => (string)a[0] == "Melnotro_AFS_MCAD_Multiboard" && multiboardAllowed,
            });

            var panel = Compose(connection, projects, features).GetExportedValue<MainViewModel>();

            Assert.Equal(expected, panel.State);
            // Row five has a server connection but expects false, so IsServerConnection follows
            // the panel state and not the connection service's own flag.
            Assert.Equal(expected == CoDesignerPanelState.Connected || expected == CoDesignerPanelState.ServerUnsupportsCollaboration,
                panel.IsServerConnection);
            // Only Norm and Desktop workspaces are offered, and only once signed in.
            Assert.Equal(loggedIn && workspace != WorkspaceConnectionType.Cloud ? 1 : 0, panel.WorkspaceConnections.Length);
            if (expected == CoDesignerPanelState.Connected)
            {
                // Once connected, the home view model is expected to show a connected project,
                // since the project manager reports the current project as managed.
                Assert.Equal(HomeViewModelState.ConnectedProject, panel.HomeViewModel.State);
            }
        }

        [Fact]
        public void PullShowsTheChangesAndKeepsTheActionAsTheDomainsDefault()
        {
            // Each save is recorded as domain=action, so the test can check which domain key and
            // which action name were saved.
            var saved = new List<string>();
            var settings = Fake<Melnotro.Melmedex.Collaboration.Common.ISettingsService>(new Dictionary<string, Func<object[], object>>
            {
                ["SaveDefaultPullActionByDomain"] = a => { saved.Add(a[0] + "=" + a[1]); return null; },
            });
            var pulled = new NoChangesPullChangesViewModel(true);
            var action = Fake<IPullAction>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Name"] = a => "FromMcad",
                ["get_MessageViewModels"] = a => Enumerable.Empty<MessageViewModel>(),
                ["Pull"] = a => pulled,
            });
            var container = Compose(Fake<PanelConnection>(), Fake<IProjectManagerService>(), Fake<ContractsConnection>());
            var home = container.GetExportedValue<HomeViewModel>();
            var earlier = new NoChangesPullChangesViewModel(false);
            // Earlier pull changes are installed first, so the later Assert.Same shows that the
            // pull replaces them.
            home.SetPullChanges(earlier);
            var pull = new PullActionViewModel(action, settings, Fake<IUiService>(), Fake<IPlatformProjectService>(), home);
            // The first domain, pcb, is the key the default action is saved under. The second
            // domain's description feeds the header, so the expected text is Pull MCAD.
            pull.Initialize(new CollaborationDomain { Guid = "pcb" }, new CollaborationDomain { Guid = "mcad", Description = "MCAD" });

            // The asserts read the results straight after Execute, so the test relies on the pull
            // finishing before the command returns.
            pull.PullCommand.Execute(null);

            Assert.Equal("Pull MCAD", pull.Header);
            Assert.Same(pulled, home.PullChanges);
            Assert.False(home.IsPullInProgress);
            Assert.Equal(new[] { "pcb=FromMcad" }, saved);
            // Discarding the pulled changes leaves the home screen without them.
            pulled.DiscardChangesCommand.Execute(null);
            Assert.False(home.HasPullChanges);

            // A pull that fails leaves the home screen free for the next pull.
            var failing = new PullActionViewModel(Fake<IPullAction>(new Dictionary<string, Func<object[], object>>
            {
                ["get_MessageViewModels"] = a => Enumerable.Empty<MessageViewModel>(),
                ["Pull"] = a => throw new InvalidOperationException("server gone"),
            }), settings, Fake<IUiService>(), Fake<IPlatformProjectService>(), home);
            failing.Initialize(new CollaborationDomain { Guid = "pcb" }, new CollaborationDomain { Guid = "mcad" });
            // The in-progress flag has to be cleared even on the throwing path, or the home view
            // model would stay blocked.
            Assert.ThrowsAny<Exception>(() => failing.PullCommand.Execute(null));
            Assert.False(home.IsPullInProgress);
        }
    }
}
