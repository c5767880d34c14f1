using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;
using Melnotro.Designer.Mechatronic.Composition;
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
    /// The panel's view models composed with the panel's own connection service (008) over the
    /// host's managers, where EDP.Utils keeps them: a design server signed in and connected, and the
    /// host stand-in's workspace manager, which refuses the workspace account licence.
    /// </summary>
    public class PanelLicenceTests : IDisposable
    {
        private static readonly FieldInfo ServerManagerField = typeof(EDP.Utils).GetField("dxpServerManager", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo AfsManagerField = typeof(EDP.Utils).GetField("afsManager", BindingFlags.NonPublic | BindingFlags.Static);

        private readonly StringWriter hostOutput = new StringWriter();
        private string sessionId = "session-1";
        private bool connected = true;

        public PanelLicenceTests()
        {
            var discovery = Fake<IEDMS_DiscoveryServiceManager>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServiceURL"] = a => (string)a[0] == "MCADCS" ? "http://127.0.0.1:9/McadService.svc" : null,
            });
            var user = Fake<IEDMS_DXPServerUserInfo>(new Dictionary<string, Func<object[], object>> { ["GetGUID"] = a => "user-1" });
            ServerManagerField.SetValue(null, Fake<IEDMS_DXPServerManager>(new Dictionary<string, Func<object[], object>>
            {
                ["GetSessionID"] = a => sessionId,
                ["IsConnected"] = a => connected,
                ["GetDiscoveryService"] = a => discovery,
                ["GetUserInfo"] = a => user,
            }));
            AfsManagerField.SetValue(null, global::Host.HostDxpServerManager.CreateAfsManager(hostOutput));
        }

        public void Dispose()
        {
            ServerManagerField.SetValue(null, null);
            AfsManagerField.SetValue(null, null);
        }

        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers = null) =>
            HostObject.Of<T>(answers ?? new Dictionary<string, Func<object[], object>>());

        private static MainViewModel Panel(out IServerConnectionService connection)
        {
            var container = new CompositionContainer(new TypeCatalog(
                typeof(ComponentCompositionService), typeof(MainViewModel), typeof(HomeViewModel), typeof(ServerConnectionService)));
            container.ComposeExportedValue(container);
            container.ComposeExportedValue(Fake<IProjectManagerService>());
            container.ComposeExportedValue(Fake<ContractsConnection>());
            container.ComposeExportedValue(Fake<IUserActionsServiceEdb>());
            container.ComposeExportedValue(Fake<IUserManagerService>());
            container.ComposeExportedValue(Fake<IPlatformProjectService>());
            connection = container.GetExportedValue<IServerConnectionService>();
            return container.GetExportedValue<MainViewModel>();
        }

        [Fact]
        public void ASignedInConnectedUserWithoutAWorkspaceLicenceGetsTheUnavailableWorkspaceState()
        {
            var panel = Panel(out var connection);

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
            connection.ProcessNotification(null);
            Assert.Equal(CoDesignerPanelState.NoWorkspaceConnections, panel.State);

            // Signed out, then the server back: the panel asks for a sign-in.
            sessionId = "";
            connection.ProcessNotification(null);
            Assert.Null(connection.ServerConnectionInfo);
            connected = true;
            connection.ProcessNotification(null);
            Assert.Equal(CoDesignerPanelState.NoLoggedIn, panel.State);
        }
    }
}
