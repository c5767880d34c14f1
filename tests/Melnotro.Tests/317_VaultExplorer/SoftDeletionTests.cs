/*
 * Runs SoftDeletionService's item and project deletions against a StandInServer started for each
 * test, with the host's client, dialog manager and discovery service built by HostFake. The
 * constructor chains these objects: the client returns an API, the API returns the dialog manager,
 * and every dialog call records its first argument in questions and returns the current answer
 * field. Each test therefore sets answer before each deletion call. The discovery object sends
 * every lookup to the server's projects service, and it is put into EDP.Utils's private static
 * server manager by reflection. Dispose clears both globals so that no later test sees this host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.Tests.EdpUI;
using RT_ClientServerInterface;
using Rt_EDMS;
using VaultExplorer.Common.Wpf.Services.Deletion;
using Xunit;

namespace Melnotro.Tests.VaultExplorerPlugin
{
    /// <summary>
    /// The explorer's soft deletes (the SoftDeleteWithConfirmation and
    /// SoftDeleteProjectWithConfirmation_URL commands' deletion, part 317 over VaultExplorer.Common.Wpf)
    /// against the server stand-in: asked of the user through the host's dialog, items go to the
    /// vault's trash and a project leaves the projects service; a declined deletion deletes nothing.
    /// </summary>
    public sealed class SoftDeletionTests : IDisposable
    {
        private const string Ns = "http://altium.com/";
        /// <summary>
        /// GetField returns null if the private field is renamed, and the SetValue call in the
        /// constructor would then throw.
        /// </summary>
        private static readonly FieldInfo ServerManagerField = typeof(EDP.Utils).GetField("dxpServerManager", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// A GUID-named folder under the temp path gives each test instance its own server data.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "vx317-" + Guid.NewGuid().ToString("N")));
        private readonly List<string> questions = new List<string>();
        /// <summary>
        /// The dialog object reads this field at call time, so changing it between calls changes
        /// the user's reply without building a new object.
        /// </summary>
        private bool answer;

        public SoftDeletionTests()
        {
            server.Start();
            // The question text is the dialog call's first argument, and it is kept in order so
            // that a test can inspect each call's wording.
            var dialogs = HostFake<IUIDialogManager>.Of((m, a) => { questions.Add((string)a[0]); return answer; });
            var api = HostFake<IClientAPI_Interface>.Of((m, a) => dialogs);
            DXP.GlobalVars.Client = HostFake<IClient>.Of((m, a) => api);
            var discovery = HostFake<IEDMS_DiscoveryServiceManager>.Of((m, a) => server.Address + "/projects/projects.asmx");
            ServerManagerField.SetValue(null, HostFake<IEDMS_DXPServerManager>.Of((m, a) => discovery));
        }

        public void Dispose()
        {
            ServerManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            server.Dispose();
        }

        /// <summary>
        /// Every member other than GetServiceURL answers with the session id, so any session
        /// accessor the service calls gets the server's session.
        /// </summary>
        private IEDMS_Vault Vault => HostFake<IEDMS_Vault>.Of((m, a) => m == "GetServiceURL" ? server.Address + "/vault/vault.asmx" : (object)server.SessionId);

        /// <summary>
        /// For example, Named&lt;IULB_Item&gt;("I1", "R1") answers GetGUID and GetItemGUID with I1
        /// and every other member, including the name getters, with R1.
        /// </summary>
        private static T Named<T>(string guid, string name) where T : class =>
            HostFake<T>.Of((m, a) => m == "GetGUID" || m == "GetItemGUID" ? guid : (object)name);

        [Fact]
        public async Task Items_the_user_agrees_to_delete_go_to_the_vaults_trash()
        {
            // The vault holds three items but only I1 and I2 are requested, so I3 staying out of
            // TrashedItems shows that only the chosen items are trashed.
            foreach (var guid in new[] { "I1", "I2", "I3" })
                server.AddVaultObject(new XElement(XName.Get("ALU_Item", Ns), new XElement(XName.Get("GUID", Ns), guid)));
            var items = new List<IULB_Item> { Named<IULB_Item>("I1", "R1"), Named<IULB_Item>("I2", "R2") };

            answer = false;
            // The first call is declined: the dialog is still asked, giving one question, and the
            // result is canceled with no GUIDs. The second call passes a revision of I2 and still
            // deletes exactly I1 and I2.
            var declined = await new SoftDeletionService().DeleteItems(Vault, items, new List<IULB_ItemRevision>());
            answer = true;
            var done = await new SoftDeletionService().DeleteItems(Vault, items, new List<IULB_ItemRevision> { Named<IULB_ItemRevision>("I2", "R2-1") });

            Assert.True(declined.IsCanceled);
            Assert.Empty(declined.DeletedItemsGuids);
            Assert.False(done.IsCanceled);
            Assert.Equal(new[] { "I1", "I2" }, done.DeletedItemsGuids);
            Assert.Equal(new[] { "I1", "I2" }, server.TrashedItems.OrderBy(g => g));
            // There is one question per call, and the second one lists the item names joined by a
            // comma and a space.
            Assert.Equal(2, questions.Count);
            Assert.Contains("R1, R2", questions[1]);
        }

        [Fact]
        public void A_project_the_user_agrees_to_delete_leaves_the_projects_service_an_unknown_one_is_reported()
        {
            server.AddProject("P1", "Board", "R1");
            var projects = new List<IULB_Folder> { Named<IULB_Folder>("P1", "Board"), Named<IULB_Folder>("P9", "Gone") };

            answer = false;
            // DeleteProjects returns its result directly, unlike the awaited DeleteItems.
            var declined = new SoftDeletionService().DeleteProjects(Vault, projects);
            answer = true;
            var done = new SoftDeletionService().DeleteProjects(Vault, projects);

            Assert.True(declined.IsCanceled);
            Assert.Equal(new[] { "P1" }, done.DeletedProjectsGuids);
            // The server records the operation each project was removed with, keyed by project
            // GUID.
            Assert.Equal("DeleteProject", server.DeletedProjects["P1"]);
            // P9 was never added to the server, so it is not deleted but reported under its GUID,
            // while P1 in the same call succeeds.
            Assert.Equal(new[] { "P9" }, done.DeletionErrorsByProjectGuid.Keys);
        }
    }
}
