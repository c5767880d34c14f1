/*
 * Plants host managers into two private static fields of EDP.Utils by reflection, each a
 * HostObject answering members from a dictionary of delegates, then reads an
 * ActiveConnectionProvider made after them. Host gives both tests the same vault and user and
 * varies only the server manager's IsConnected answer. Dispose, which xUnit calls after each test,
 * sets the fields back to null so no later test sees these managers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autofac;
using Host;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.X2;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.ProjectDialogsX2
{
    /// <summary>
    /// The dialogs' view of the host's connections (130's ActiveConnectionProvider) over the host's
    /// server and workspace managers: what a connection to a workspace's vault gives and what is
    /// left without one.
    /// </summary>
    public class ActiveConnectionProviderTests : IDisposable
    {
        /// <summary>
        /// GetField finds the private static fields by name; if one were not found it would return
        /// null and SetValue would throw.
        /// </summary>
        private static readonly FieldInfo ServerManagerField = typeof(EDP.Utils).GetField("dxpServerManager", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo AfsManagerField = typeof(EDP.Utils).GetField("afsManager", BindingFlags.NonPublic | BindingFlags.Static);

        public void Dispose()
        {
            ServerManagerField.SetValue(null, null);
            AfsManagerField.SetValue(null, null);
        }

        /// <summary>
        /// Builds the vault, user, server manager and workspace manager; the server manager hands
        /// out this vault and user whatever connected is.
        /// </summary>
        private static void Host(bool connected)
        {
            // With no argument GetServiceURL gives the vault's own URL; with one it appends that
            // service name, which shows which name the provider asked for.
            var vault = HostObject.Of<IEDMS_Vault>(new Dictionary<string, Func<object[], object>>
            {
                ["GetVaultGUID"] = a => "V1",
                ["GetHRID"] = a => "Team",
                ["GetServiceURL"] = a => "https://team.example/" + (a.Length == 0 ? "vault" : (string)a[0]),
                ["IsFeatureSupported"] = a => (string)a[0] == "AdvancedSharingSupport",
            });
            var user = HostObject.Of<IEDMS_DXPServerUserInfo>(new Dictionary<string, Func<object[], object>>
            {
                ["GetGUID"] = a => "U1",
                ["GetFirstName"] = a => "Ada",
                ["GetLastName"] = a => "Lovelace",
                ["GetIsAdmin"] = a => true,
            });
            ServerManagerField.SetValue(null, HostObject.Of<IEDMS_DXPServerManager>(new Dictionary<string, Func<object[], object>>
            {
                ["IsConnected"] = a => connected,
                ["GetEnterpriseVault"] = a => vault,
                ["GetUserInfo"] = a => user,
                ["GetSessionID"] = a => "S1",
            }));
            AfsManagerField.SetValue(null, HostObject.Of<IEDMS_AFSManager>(new Dictionary<string, Func<object[], object>>
            {
                ["IsWorkspace"] = a => a[0] == vault,
                ["GetIsWorkspacesLoaded"] = a => false,
                ["GetOnPremServers"] = a => null,
            }));
        }

        [Fact]
        public void Connected_to_a_workspace_its_vault_user_services_and_features_are_the_connection_s()
        {
            Host(connected: true);
            // The provider is made after Host, so the fields it reads are already set.
            var provider = new ActiveConnectionProvider();

            Assert.True(provider.IsConnected);
            Assert.True(provider.IsWorkspace);
            Assert.Equal("V1", provider.VaultGuid);
            Assert.Equal("Team", provider.GetServerName());
            // The project and IDS URLs show the provider asks for PROJECTS and IDS; the vault URL
            // is the no-argument form.
            Assert.Equal("https://team.example/PROJECTS", provider.GetProjectServiceUrl());
            Assert.Equal("https://team.example/IDS", provider.GetIdsServiceUrl());
            Assert.Equal("https://team.example/vault", provider.GetVaultServiceUrl());
            Assert.Equal("S1", provider.GetSystemSessionId());
            // First and last name, joined by a space.
            Assert.Equal("Ada Lovelace", provider.GetUserFullName());
            Assert.True(provider.IsAdminUser);
            Assert.True(provider.IsAdvancedSharingSupport);
            Assert.False(provider.IsWipSharingSupport);
        }

        [Fact]
        public void The_dialogs_host_side_registers_the_connection_once()
        {
            var builder = new ContainerBuilder();
            ContainerHelper.Register(builder);
            using var container = builder.Build();

            Assert.IsType<ActiveConnectionProvider>(container.Resolve<IActiveConnectionProvider>());
            // Two resolves give one instance, so Register makes the provider a single instance per
            // container.
            Assert.Same(container.Resolve<IActiveConnectionProvider>(), container.Resolve<IActiveConnectionProvider>());
        }

        [Fact]
        public void Not_connected_no_server_vault_user_or_feature_is_named()
        {
            // Only IsConnected differs from the connected test, so every null and false below
            // follows from that one answer even though a vault and user are still on hand.
            Host(connected: false);
            var provider = new ActiveConnectionProvider();

            Assert.False(provider.IsConnected);
            Assert.False(provider.IsWorkspace);
            Assert.Null(provider.VaultGuid);
            Assert.Null(provider.GetServerName());
            Assert.Null(provider.GetProjectServiceUrl());
            Assert.Null(provider.GetUserFullName());
            Assert.False(provider.IsAdminUser);
            Assert.False(provider.IsAdvancedSharingSupport);
            Assert.Null(provider.GetConnectedWorkspaceInfo());
            // The workspace manager has loaded no workspaces yet.
            Assert.Empty(provider.GetWorkspaces());
            Assert.False(provider.HasWorkspace());
        }
    }
}
