/*
 * Tests the EDMS in-use processor and its rules for remote project changes. The constructor starts
 * a StandInServer with its own temp folder and fills the static DXP globals with fake host
 * objects, which Dispose clears again; each test therefore gets fresh shared state. The first test
 * drives the processor through its REST client against the server. The second calls the change
 * detector directly with hand-built states. The third reaches the manager's private state factory
 * through reflection on an instance built without running its constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ComponentSyncServer;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Dxp.Edms.InUseManager.Services;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.InUseManager
{
    /// <summary>
    /// The in-use processor the in-use manager runs, exchanging the user's project states with the
    /// server stand-in's in-use service through its REST client; the rules of remote changes.
    /// </summary>
    public class InUseManagerTests : IDisposable
    {
        private const string Project = "PRJ-1";
        private const string Document = @"Sch\A.SchDoc";
        /// <summary>
        /// The folder name gets a fresh GUID, so each test instance has its own server storage.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "inuse-" + Guid.NewGuid().ToString("N")));

        public InUseManagerTests()
        {
            server.Start();
            // Built inside out: the client hands out the client API, which hands out the log
            // manager, which creates the logger. Each fake is given only the calls listed in its
            // dictionary, and the logger is given none.
            var logger = HostObject.Of<ILogger>(new Dictionary<string, Func<object[], object>>());
            var logManager = HostObject.Of<ILogManager>(new Dictionary<string, Func<object[], object>> { ["CreateLogger"] = a => logger });
            var clientApi = HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>> { ["GetLogManager"] = a => logManager });
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = a => clientApi });
            DXP.Edms.DxpServerManager = HostObject.Of<IEDMS_DXPServerManager>(new Dictionary<string, Func<object[], object>>());
        }

        public void Dispose()
        {
            // The globals are static, so clearing them here keeps a later test from seeing this
            // test's fakes.
            DXP.GlobalVars.Client = null;
            DXP.Edms.DxpServerManager = null;
            server.Dispose();
        }

        [Fact]
        public void Another_user_starting_to_edit_the_document_we_edit_is_reported_as_a_conflict_editor()
        {
            // Registering the other user on the server lets the users service resolve its full
            // name later.
            server.AddUser("OTHER-USER", "ann", "Ann Lee", "ann@example.com");
            var users = new UsersService(new IDSClient(server.Address + "/ids/ids.asmx") { SessionID = server.SessionId }, null, null);
            using (var appeared = new ManualResetEventSlim())
            using (var processor = new InUseProcessor(new InUseRestClient(server.SessionId, server.Address + "/inuse", "1.0"), users, StandInServer.SessionUserGuid))
            {
                // The handler only sets the event; the assertion further down waits on it with a
                // timeout.
                processor.ConflictEditorAppeared += (s, e) => appeared.Set();
                // Reports our own edit of the document, which the processor passes on to the
                // server's in-use service.
                processor.UpdateLocalProjectStates(new[]
                {
                    new LocalProjectState
                    {
                        ProjectGuid = Project, ProjectName = "P", ProjectFolder = @"C:\P", ProjectFullPath = @"C:\P\P.PrjPcb",
                        DocumentStates = { new LocalDocumentState { RelativePath = Document, OriginalRelativePath = Document, FullPath = @"C:\P\" + Document, UserAction = LocalDocumentAction.Edit } },
                    },
                });
                // Polls up to 100 times at 50 ms, about 5 seconds, until a remote state exists for
                // the document, meaning the server has our edit. Marking the other user before
                // then could race with it.
                for (var i = 0; i < 100 && processor.GetLocalAndRemoteDocumentState(Project, Document)?.Item2 == null; i++)
                    Thread.Sleep(50);

                // Records OTHER-USER's usage of the document on the server. LoadStates then pulls
                // the changed state, and the later assertion reads that usage as Edit.
                server.SetDocumentUsage(Project, Document, "OTHER-USER", 1);
                processor.LoadStates();

                // The ten-second bound makes a missed event fail the test instead of hanging it.
                Assert.True(appeared.Wait(TimeSpan.FromSeconds(10)));
                var remote = processor.GetLocalAndRemoteDocumentState(Project, Document).Item2;
                Assert.Equal(RemoteUserAction.Edit, remote.Usages.Single(u => u.UserGuid == StandInServer.SessionUserGuid).Action);
                Assert.Equal(RemoteUserAction.Edit, remote.Usages.Single(u => u.UserGuid == "OTHER-USER").Action);
                // Handling the conflict editor has filled the users cache with the full name
                // registered above.
                Assert.Equal("Ann Lee", users.GetUserFromCache("OTHER-USER").FullName);
            }
        }

        /// <summary>
        /// Builds a one-document project state in which the project and the document share one
        /// version, and each (user, action) pair becomes a usage.
        /// </summary>
        private static RemoteProjectState State(string version, params (string User, RemoteUserAction Action)[] usages) => new RemoteProjectState
        {
            ProjectGuid = Project, Version = version,
            DocumentStates = { new RemoteDocumentState { RelativePath = Document, Version = version, Usages = usages.Select(u => new RemoteUsageInfo { UserGuid = u.User, Action = u.Action }).ToList() } },
        };

        [Fact]
        public void Another_editor_is_a_conflict_only_while_we_edit_and_only_on_a_new_version()
        {
            var editing = State("1", ("ME", RemoteUserAction.Edit));
            var viewing = State("1", ("ME", RemoteUserAction.View));

            // We edit, the version moves from 1 to 2, and OTHER starts editing, so this is a
            // conflict.
            var conflict = RemoteProjectStateChangeDetector.DetectAndApplyChanges(editing, State("2", ("ME", RemoteUserAction.Edit), ("OTHER", RemoteUserAction.Edit)), "ME", out _);
            // We only view, so the new editor is reported as UsersChanged alone, without the
            // conflict flag.
            var noConflict = RemoteProjectStateChangeDetector.DetectAndApplyChanges(viewing, State("2", ("ME", RemoteUserAction.View), ("OTHER", RemoteUserAction.Edit)), "ME", out _);
            // The version stays "1", so no change is reported even though the usages differ: the
            // version gates the whole comparison.
            var sameVersion = RemoteProjectStateChangeDetector.DetectAndApplyChanges(editing, State("1", ("ME", RemoteUserAction.Edit), ("OTHER", RemoteUserAction.Edit)), "ME", out _);

            Assert.True(conflict.Item2.DocumentReports.Single().ChangeTypes.HasFlag(ChangeType.ConflictEditorAppeared));
            Assert.Equal(2, conflict.Item1.DocumentStates.Single().Usages.Count);
            Assert.Equal(ChangeType.UsersChanged, noConflict.Item2.DocumentReports.Single().ChangeTypes);
            Assert.False(sameVersion.Item2.HasChanges);
            // The old state passed in is left unchanged; the applied state with both usages comes
            // back as Item1.
            Assert.Single(editing.DocumentStates.Single().Usages);
        }

        // The host asks the manager whether another user edits a document (GetDocumentState); the
        // state is made from the document's usages.
        [Fact]
        public void A_schematic_another_user_edits_is_edited_by_others_a_project_file_only_while_we_edit_it_too()
        {
            // GetUninitializedObject skips the constructor, so the method under test runs with
            // only the two private fields set below.
            var manager = (Melnotro.Dxp.Edms.InUseManager.InUseManager)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Melnotro.Dxp.Edms.InUseManager.InUseManager));
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(Melnotro.Dxp.Edms.InUseManager.InUseManager).GetField("currentUserGuid", flags).SetValue(manager, "ME");
            // This IDS client is given no session.
            typeof(Melnotro.Dxp.Edms.InUseManager.InUseManager).GetField("usersService", flags).SetValue(manager, new UsersService(new IDSClient(server.Address + "/ids/ids.asmx"), null, null));
            // Calls the private CreateInUseDocumentState with a local state at the given path and
            // a remote state where OTHER edits, then asks whether the result has a conflict.
            bool EditedByOthers(string path, RemoteUserAction mine) => ((IEDMS_InUseDocumentState)typeof(Melnotro.Dxp.Edms.InUseManager.InUseManager)
                .GetMethod("CreateInUseDocumentState", flags)
                .Invoke(manager, new object[] { new LocalDocumentState { FullPath = path }, State("1", ("ME", mine), ("OTHER", RemoteUserAction.Edit)).DocumentStates.Single() })).HasConflict();

            Assert.True(EditedByOthers(@"C:\P\Sch\A.SchDoc", RemoteUserAction.View));
            // For the project file, viewing while another user edits is not a conflict.
            Assert.False(EditedByOthers(@"C:\P\P.PrjPcb", RemoteUserAction.View));
            Assert.True(EditedByOthers(@"C:\P\P.PrjPcb", RemoteUserAction.Edit));
        }
    }
}
