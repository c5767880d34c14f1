/*
 * Drives the compare-and-merge repository, the history page's view model and the plug-in's
 * notification module against host objects made from answer dictionaries, logging which engine
 * calls arrive and with what index. The repository class is not public, so it is created and
 * initialized by reflection and given a PCB document before it is queried. The tests cover reading
 * the revision history, comparing a revision and then merging a difference by its index, the order
 * in which VCS states win, the history page's navigation messages, and notifications routed from
 * the module to the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Infrastructure.Messaging.Implementation;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;
using Melnotro.Tests.GalroZo;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.PcbCollaborateMerge
{
    /// <summary>
    /// The compare-and-merge panel's repository over the PCB server's compare-and-merge engine (a
    /// host fake): a revision of the board's history compared with the board and its differences
    /// merged one by one; the board's VCS status as the panel shows it. (Its colours are WPF's,
    /// which Mono lacks, so layers and collaborators are not read here.)
    /// </summary>
    public class CollaborateMergeRepositoryTests
    {
        /// <summary>
        /// The extra types let one host object also answer other interfaces, as the document below
        /// does for IPCBDocumentInterface.
        /// </summary>
        static T Host<T>(Answers answers, params Type[] more) => HostObject.Of<T>(answers, more);

        /// <summary>The repository as the panel makes it, initialized on a PCB server holding the engine, holding a board.</summary>
        static ICollaborateMergeRepository Repository(IPCBCCMPanelManager engine, Messenger messenger = null)
        {
            // The class is found by its full name and built through a non-public constructor that
            // takes the messenger.
            var type = typeof(ICollaborateMergeRepository).Assembly.GetType("Melnotro.PCB.CollaborateMerge.Module.Repository.CollaborateMergeRepository");
            var repository = (ICollaborateMergeRepository)Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { messenger ?? new Messenger() }, null);
            // Initialize gets the engine through the server's GetCCMPanelManager answer; the board
            // is stored only after that.
            type.GetMethod("Initialize").Invoke(repository, new object[] { Host<IPCBServerModule>(new Answers { ["GetCCMPanelManager"] = a => engine }) });
            // The board's file name, "Board.PcbDoc", is what the notification test expects to see
            // in its log.
            var board = Host<IPCB_Board2>(new Answers { ["I_ObjectAddress"] = a => (IntPtr)1, ["GetState_FileName"] = a => "Board.PcbDoc" });
            // A document of kind "PCB" whose GetIBoard gives the board above.
            repository.StoreBoardInformation(Host<IServerDocument>(new Answers { ["GetKind"] = a => "PCB", ["GetIBoard"] = a => board }, typeof(IPCBDocumentInterface)));
            return repository;
        }

        [Fact]
        public void RevisionComparedWithTheBoardHasItsDifferencesMergedOneByOne()
        {
            var compared = new List<int>();
            var applied = new List<int>();
            var differences = new[] { "U1", "R2" };
            // The compare result answers a count and each difference by index; the index passed
            // picks the name from differences, so index 1 is "R2".
            var result = Host<IPCBCCMCompareResult>(new Answers
            {
                ["GetState_DifferenceCount"] = a => differences.Length,
                ["GetState_Difference"] = a => Host<IPCBCCMDifference>(new Answers
                {
                    ["GetState_Name"] = b => differences[(int)a[0]],
                    ["GetState_Value"] = b => "Moved",
                }),
            });
            // Record times fall by one per index, so record 0 is the newest; the collaborator and
            // comment are also chosen by index.
            var engine = Host<IPCBCCMPanelManager>(new Answers
            {
                ["GetState_RevisionsCount"] = a => 2,
                ["GetState_HistoryRecord"] = a => Host<IPCBCCMRevisionHistoryRecord>(new Answers
                {
                    ["GetState_Collaborator"] = b => (int)a[0] == 0 ? "ann" : "bob",
                    ["GetState_Comment"] = b => (int)a[0] == 0 ? "moved U1" : "first",
                    ["GetState_DateTime"] = b => 45000.5 - (int)a[0],
                }),
                ["CompareWithRevision"] = a => { compared.Add((int)a[0]); return result; },
                ["ApplyDifference"] = a => { applied.Add((int)a[0]); return null; },
            });
            var repository = Repository(engine);

            var history = repository.GetChangesHistory();
            Assert.Equal(new[] { "ann", "bob" }, history.Select(h => h.Author));
            Assert.Equal(new DateTime(2023, 3, 15, 12, 0, 0), repository.GetLatestChanges().Date.DateTime);
            // Before any comparison, the repository holds no changes.
            Assert.Empty(repository.GetChanges());

            // Comparing history[1] passes revision index 1 to the engine, as the compared log
            // shows.
            repository.CompareChangesWithCurrent(history[1]);
            var changes = repository.GetChanges();
            Assert.Equal(new[] { 1 }, compared);
            Assert.Equal(new[] { "U1", "R2" }, changes.Select(c => c.Name));
            Assert.Equal("Moved", changes[0].Type);

            // Merging changes[1] applies difference index 1, the position of "R2" in the compare
            // result.
            repository.MergeChangeToBoard(changes[1]);
            Assert.Equal(new[] { 1 }, applied);
        }

        /// <summary>
        /// The panel's history page, which the main page switches to: the board's revisions, a
        /// revision's merge asking the panel for the merge page of that revision. (The panel's view
        /// model and its main and merge pages hold WPF brushes, which Mono lacks, so they are not made
        /// here.)
        /// </summary>
        [Fact]
        public void HistoryPageListsTheRevisionsAndAsksForTheMergeOfOne()
        {
            // CanCompareAndMerge answering true is what makes every history entry mergeable.
            var engine = Host<IPCBCCMPanelManager>(new Answers
            {
                ["GetState_RevisionsCount"] = a => 2,
                ["GetState_HistoryRecord"] = a => Host<IPCBCCMRevisionHistoryRecord>(new Answers
                {
                    ["GetState_Collaborator"] = b => (int)a[0] == 0 ? "ann" : "bob",
                    ["GetState_Comment"] = b => (int)a[0] == 0 ? "moved U1" : "first",
                    ["GetState_DateTime"] = b => 45000.5 - (int)a[0],
                }),
                ["CanCompareAndMerge"] = a => true,
            });
            var messenger = new Messenger();
            var asked = new List<(ViewModelKind, object)>();
            // The repository and the page share one messenger, the same one the test listens on.
            var history = new HistoryViewModel(Repository(engine, messenger), messenger);
            // The switch message is the part's own (internal): read by its members' names.
            messenger.Register<object>(this, true, m => asked.Add(((ViewModelKind)m.GetType().GetProperty("ViewModelKind").GetValue(m), m.GetType().GetProperty("Data").GetValue(m))));

            Assert.Equal(ViewModelKind.History, history.Kind);
            Assert.Equal(new[] { "moved U1", "first" }, history.History.Select(h => h.Description));
            Assert.All(history.History, h => Assert.True(h.CanMerge));

            // A merge sends Merge with that entry as its data, and the navigate command then sends
            // Main.
            history.History[1].MergeCommand.Execute(null);
            history.NavigateToMainCommand.Execute(null);
            Assert.Equal(new[] { "Merge", "Main" }, asked.Select(m => m.Item1.ToString()));
            Assert.Same(history.History[1], asked[0].Item2);
        }

        [Fact]
        public void VcsStatusPrefersOutOfDateThenSavedThenUnsavedChanges()
        {
            // Each call builds a fresh repository whose engine answers the given VCS status set
            // and local-change flag.
            VcsStatus Status(bool changedLocally, params TVCSStatus[] values) => Repository(Host<IPCBCCMPanelManager>(new Answers
            {
                ["GetState_VcsStatus"] = a => new TVCSStatusSet(values),
                ["IsChangedLocally"] = a => changedLocally,
            })).GetVcsStatus();

            // Out-of-date wins even when the board is also modified and changed locally.
            Assert.Equal(VcsStatus.OutOfDate, Status(true, TVCSStatus.vcsModified, TVCSStatus.vcsOutOfDate));
            // Modified without out-of-date means local changes that are saved.
            Assert.Equal(VcsStatus.UpToDateWithLocalSavedChanges, Status(true, TVCSStatus.vcsModified));
            // An empty status set with local changes means unsaved local changes.
            Assert.Equal(VcsStatus.UpToDateWithLocalChanges, Status(true));
            Assert.Equal(VcsStatus.UpToDate, Status(false, TVCSStatus.vcsCheckedIn));
            // With a null engine the status is UpToDate.
            Assert.Equal(VcsStatus.UpToDate, Repository(null).GetVcsStatus());
        }

        /// <summary>
        /// The host's notifications reach the engine through the module the plug-in factory hands the
        /// host: a PCB document activated hands its board, whose view changes and VCS status follow,
        /// until the board is closed.
        /// </summary>
        [Fact]
        public void HostNotificationsReachTheEngineThroughTheModule()
        {
            var calls = new List<string>();
            // Logs the call's name, followed by the board's file name when the call has an
            // argument; the VCS notification's call has none, so it logs just "vcs".
            object Call(string name, object[] a) { calls.Add(name + (a.Length > 0 ? " " + ((IPCB_Board2)a[0]).GetState_FileName() : "")); return null; }
            var engine = Host<IPCBCCMPanelManager>(new Answers
            {
                ["Notify_BoardActivating"] = a => Call("activating", a),
                ["Notify_CameraChange"] = a => Call("camera", a),
                ["Notify_VCSStatusChanged"] = a => Call("vcs", a),
                ["Notify_BoardClosing"] = a => Call("closing", a),
            });
            var clientApi = Host<IClientAPI_Interface>(new Answers { ["GetLogManager"] = a => Host<RT_LoggerInterfaces.ILogManager>(new Answers()) });
            // The plug-in factory is handed this global client, whose client API answers a log
            // manager.
            DXP.GlobalVars.Client = Host<IClient>(new Answers { ["GetClientAPI"] = a => clientApi });
            var assembly = typeof(ICollaborateMergeRepository).Assembly;
            // The factory is found by name, and InvokePluginFactory returns the module as the
            // host's notification handler.
            var factory = Activator.CreateInstance(assembly.GetType("CSharpPlugin.PluginFactory"));
            var module = (INotificationHandler)factory.GetType().GetMethod("InvokePluginFactory").Invoke(factory, new object[] { DXP.GlobalVars.Client });
            // The module's private repository field is initialized with the engine, as Repository
            // does.
            var repository = module.GetType().GetField("repository", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
            repository.GetType().GetMethod("Initialize").Invoke(repository, new object[] { Host<IPCBServerModule>(new Answers { ["GetCCMPanelManager"] = a => engine }) });
            var board = Host<IPCB_Board2>(new Answers { ["I_ObjectAddress"] = a => (IntPtr)1, ["GetState_FileName"] = a => "Board.PcbDoc" });
            var document = Host<IServerDocument>(new Answers { ["GetKind"] = a => "PCB", ["GetIBoard"] = a => board }, typeof(IPCBDocumentInterface));
            // Builds a document notification with the given code for the same PCB document.
            INotification Document(int code) => Host<IDocumentNotification>(new Answers { ["GetCode"] = a => code, ["GetServerDocument"] = a => document });
            // The camera notification carries only the view-camera-changed code.
            var camera = Host<PCBNotifications.IPCBNotification>(new Answers { ["GetCode"] = a => PCBNotifications.Consts.cPCBNotification_ViewCameraChanged });

            module.HandleNotification(Document(RT_ClientServerInterface.Consts.cDocumentActivating));
            module.HandleNotification(camera);
            module.HandleNotification(Host<IVCSNotification>(new Answers { ["GetCode"] = a => RT_ClientServerInterface.Consts.cVCSStatusChanged }));
            module.HandleNotification(Document(RT_ClientServerInterface.Consts.cDocumentClosing));
            // This second camera notification comes after closing, and the expected log ends at
            // "closing", so it reaches no engine call.
            module.HandleNotification(camera);

            Assert.Equal(new[] { "activating Board.PcbDoc", "camera Board.PcbDoc", "vcs", "closing Board.PcbDoc" }, calls);
        }
    }
}
