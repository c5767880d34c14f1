/*
 * Runs the panel's own connection, user, data source and licensing services over host managers
 * kept in private static fields of EDP.Utils. The constructor sets those fields by reflection and
 * Dispose clears them along with DXP.GlobalVars.Client, since they are process-wide. The server
 * manager reads the mutable sessionId and connected fields on every call, so a test can change
 * sign-in and connection and then call ProcessNotification to make the panel re-read them. The
 * discovery manager points service names at StandInServer URLs. The workspace manager comes from
 * the host's CreateAfsManager and writes its messages to hostOutput.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;
using ComponentSyncServer;
using Melnotro.Designer.Mechatronic.Composition;
using ILicensingService = Melnotro.Designer.Mechatronic.Contracts.ILicensingService;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Panel.System;
using Melnotro.Melmedex.Collaboration.Panel.UI;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels;
using Melnotro.Tests.GalroZo;
using Rt_EDMS;
using Xunit;
using ContractsConnection = Melnotro.Designer.Mechatronic.Contracts.IServerConnectionService;

namespace Melnotro.Tests.MelmedexCollaborationPanel
{
    /// <summary>
    /// The panel's view models composed with the panel's own connection, user, data source and
    /// licensing services (008) over the host's managers, where EDP.Utils keeps them: a design server
    /// signed in and connected (its identity and collaboration services the server stand-in's), and
    /// the host stand-in's workspace manager, which refuses the workspace account licence.
    /// </summary>
    public class PanelLicenceTests : IDisposable
    {
        /// <summary>
        /// GetField returns null for a name that does not exist, so a renamed field makes the
        /// constructor fail at SetValue.
        /// </summary>
        private static readonly FieldInfo ServerManagerField = typeof(EDP.Utils).GetField("dxpServerManager", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo AfsManagerField = typeof(EDP.Utils).GetField("afsManager", BindingFlags.NonPublic | BindingFlags.Static);

        private readonly StringWriter hostOutput = new StringWriter();
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "panel-" + Guid.NewGuid().ToString("N")));
        private string sessionId;
        /// <summary>
        /// The answer lambdas capture these fields rather than copying their values, so changes
        /// made inside a test reach the next call the services make.
        /// </summary>
        private bool connected = true;

        public PanelLicenceTests()
        {
            server.Start();
            sessionId = server.SessionId;
            var discovery = Fake<IEDMS_DiscoveryServiceManager>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServiceURL"] = a => (string)a[0] == "MCADCS" ? server.Address + StandInServer.CollaborationPath
                    : (string)a[0] == "IDS" ? server.Address + "/ids/ids.asmx" : null,
            });
            // The user's GUID, user-1, is the id the connection service is expected to report as
            // the current user.
            var user = Fake<IEDMS_DXPServerUserInfo>(new Dictionary<string, Func<object[], object>> { ["GetGUID"] = a => "user-1" });
            ServerManagerField.SetValue(null, Fake<IEDMS_DXPServerManager>(new Dictionary<string, Func<object[], object>>
            {
                ["GetSessionID"] = a => sessionId,
                ["IsConnected"] = a => connected,
                ["GetDiscoveryService"] = a => discovery,
                ["GetUserInfo"] = a => user,
            }));
            // hostOutput collects the workspace manager's messages, which the first test searches
            // for the licence refusal.
            AfsManagerField.SetValue(null, global::Host.HostDxpServerManager.CreateAfsManager(hostOutput));
        }

        public void Dispose()
        {
            ServerManagerField.SetValue(null, null);
            AfsManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            server.Dispose();
        }

        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers = null) =>
            HostObject.Of<T>(answers ?? new Dictionary<string, Func<object[], object>>());

        private static CompositionContainer Compose()
        {
            // Unlike the other panel tests, the connection, user manager, data source and
            // licensing services are the panel's real parts. Only the project, contracts
            // connection, user actions and platform project services are supplied, and all of them
            // without answers.
            var container = new CompositionContainer(new TypeCatalog(
                typeof(ComponentCompositionService), typeof(MainViewModel), typeof(HomeViewModel), typeof(ServerConnectionService),
                typeof(UserManagerService), typeof(CollaborationDataSource), typeof(LicensingService)));
            container.ComposeExportedValue(container);
            container.ComposeExportedValue(Fake<IProjectManagerService>());
            container.ComposeExportedValue(Fake<ContractsConnection>());
            container.ComposeExportedValue(Fake<IUserActionsServiceEdb>());
            container.ComposeExportedValue(Fake<IPlatformProjectService>());
            return container;
        }

        private static MainViewModel Panel(out IServerConnectionService connection)
        {
            var container = Compose();
            // The connection is taken from the same container as the panel, and the notification
            // test relies on it being the instance the panel follows.
            connection = container.GetExportedValue<IServerConnectionService>();
            return container.GetExportedValue<MainViewModel>();
        }

        [Fact]
        public void ASignedInConnectedUserWithoutAWorkspaceLicenceGetsTheUnavailableWorkspaceState()
        {
            var panel = Panel(out var connection);

            // A server that is signed in and connected, with the workspace licence refused, lands
            // in UnavailableWorkspace with IsServerConnection false.
            Assert.Equal(CoDesignerPanelState.UnavailableWorkspace, panel.State);
            Assert.False(panel.IsServerConnection);
            Assert.Contains("Host: workspace account licence refused", hostOutput.ToString());
            Assert.Equal("user-1", connection.ServerConnectionInfo.CurrentUserId);
            Assert.True(connection.CollaborationSupport);
        }

        [Fact]
        public void ThePanelFollowsTheConnectionAndTheSignInThatTheHostsNotificationsBring()
        {
            var panel = Panel(out var connection);
            Assert.Equal(CoDesignerPanelState.UnavailableWorkspace, panel.State);

            connected = false;
            // A null notification is enough to make the connection re-read the manager. With the
            // server disconnected, the state becomes NoWorkspaceConnections.
            connection.ProcessNotification(null);
            Assert.Equal(CoDesignerPanelState.NoWorkspaceConnections, panel.State);

            // Signed out, then the server back: the panel asks for a sign-in.
            sessionId = "";
            connection.ProcessNotification(null);
            // Once sessionId is cleared, the connection info is dropped at the next notification.
            Assert.Null(connection.ServerConnectionInfo);
            connected = true;
            connection.ProcessNotification(null);
            // Reconnecting without a session gives NoLoggedIn and not the earlier
            // UnavailableWorkspace, so sign-in is checked before the licence.
            Assert.Equal(CoDesignerPanelState.NoLoggedIn, panel.State);
        }

        [Fact]
        public void TheSessionsUsersAndDomainsAreTheServersAndKeptByUserId()
        {
            // AddUser takes the user id, a name, a full name and an email, in that order.
            server.AddUser("user-1", "ann@example.com", "Ann Lee", "ann@example.com");
            server.AddUser("user-2", "bob", "Bob Ray", "bob@example.com");
            server.AddCollaborationDomain(Constants.DomainMcad, "MCAD");
            server.AddCollaborationDomain(Constants.DomainPcb, "PCB");
            var container = Compose();
            var users = container.GetExportedValue<IUserManagerService>();
            var data = container.GetExportedValue<ICollaborationDataSource>();

            // The current user is found through the session user's GUID, user-1.
            Assert.Equal("Ann Lee", users.GetCurrentUserInfo().FullName);
            // The second user's name and email differ, and the lookup matches the fourth AddUser
            // argument.
            Assert.Equal("user-2", users.GetUserByName("bob@example.com").UserId);
            Assert.Equal(2, users.GetOrganizationUsersAsync().Result.Length);
            // The domain is still found when its guid is passed in lower case.
            Assert.Equal("PCB", data.GetDomainByGuid(Constants.DomainPcb.ToLowerInvariant()).Description);
            Assert.Null(data.GetDomainByGuid(Constants.DomainSch));

            // Signed out: nobody, no domains.
            sessionId = "";
            // The same service instances answer null and empty once sessionId is cleared, so they
            // read the session on each call instead of keeping earlier results.
            Assert.Null(users.GetCurrentUserInfo());
            Assert.Empty(data.GetDomains());
        }

        [Fact]
        public void TheDesignersLicenceIsRefusedWithoutAPortalSessionAndWhenTheLicenceManagerFails()
        {
            // The licensing service reads DXP.GlobalVars.Client when CheckLicense runs, so the
            // client can be swapped after composition.
            var licensing = Compose().GetExportedValue<ILicensingService>();

            // The host stand-in's portal: no session, no licence manager.
            DXP.GlobalVars.Client = new global::Host.HostClient(hostOutput, null, new Dictionary<string, string>());
            Assert.False(licensing.CheckLicense());

            // A portal session whose licence manager cannot be reached.
            var portal = Fake<RT_ClientServerInterface.IDXPPortal>(new Dictionary<string, Func<object[], object>>
            {
                ["PortalSessionHandle"] = a => "handle-1",
                ["GetPRT_GlobalServiceUrl"] = a => (string)a[0] == LicensingService.LicenseManagerServiceName ? "http://127.0.0.1:9/LicenseManager.svc" : "",
            });
            DXP.GlobalVars.Client = Fake<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>> { ["GetDXPPortal"] = a => portal });
            Assert.False(licensing.CheckLicense());
        }
    }
}
