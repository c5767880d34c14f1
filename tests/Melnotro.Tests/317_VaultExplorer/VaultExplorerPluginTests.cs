/*
 * Covers the vault explorer plug-in in two ways. A host run shows that the plug-in fails to load
 * for want of PresentationFramework. The other tests call the non-WPF pieces its presenters use
 * directly. DelphiNotificationManager is built over a folder frame and a revision frame, and
 * whatever a frame transmits reaches the manager, which raises the matching event.
 * UserStateManager.Instance keeps, per vault GUID, the last folder and the set of expanded folder
 * GUIDs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using Rt_EDMS;
using VaultExplorer.Aspect.Interfaces;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Entities.SDK.FolderEntities;
using VaultExplorer.Common.Entities.SDK.Notifications;
using VaultExplorer.Common.Entities.SDK.RevisionEntities;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Managers;
using VaultExplorer.Source_Code.Managers;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.VaultExplorerPlugin
{
    /// <summary>
    /// The vault explorer plug-in (part 317). Its module creates the WPF application first, which
    /// Mono lacks, so the host stand-in loads no module and none of its jobs (Navigate, the soft
    /// deletes, the restore, AddNewModel, Download_URL ...) runs; what its presenters rest on is
    /// driven here: the paging its folder aspects report and the user's state per vault.
    /// </summary>
    public class VaultExplorerPluginTests
    {
        [Fact]
        public void The_host_stand_in_loads_no_explorer_module_its_constructor_creates_the_WPF_application_first()
        {
            // The plug-in is copied into a unique temp folder, which the finally block removes
            // even when an assertion fails.
            var dir = Path.Combine(Path.GetTempPath(), "vx317-" + Guid.NewGuid().ToString("N"));
            try
            {
                string plugin = HostRun.CopyPlugin("VaultExplorer.dll", dir);

                // The command names the Navigate job with a vault, plug-in and folder path, but
                // the run stops at loading the DLL, before any job is dispatched.
                var (code, output) = HostRun.Run(plugin, "VaultExplorer:Navigate=VaultGUID=V1|Plugin=Folders|FolderPath=Components");

                // Passing output as the message shows the host's log when the exit code is not 1.
                Assert.True(code == 1, output);
                Assert.Contains("VaultExplorer.dll could not be loaded", output);
                Assert.Contains("PresentationFramework", output);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void A_page_an_aspect_loaded_reaches_the_presenter_as_paging_and_an_empty_folder_as_the_empty_view()
        {
            var folderFrame = new FolderDetailsFrame();
            var manager = new DelphiNotificationManager(folderFrame, new RevisionDetailsFrame());
            var pages = new List<PagingEventArgs>();
            var empty = 0;
            manager.OnPageChange += (s, e) => pages.Add(e);
            manager.OnEmptyView += (s, e) => empty++;

            // Page 2 of 250 items with 50 on this page reaches the event args unchanged, with
            // CurrentPageItemsCount arriving as CurrentPageAmountItems.
            folderFrame.TransmitToManager(new FolderItemsLoaded { CurrentPage = 2, TotalItemsCount = 250, CurrentPageItemsCount = 50 });
            // A default FolderItemsLoaded, with all counts zero, still raises a page change of (0,
            // 0, 0) and also raises the empty view once.
            folderFrame.TransmitToManager(new FolderItemsLoaded());

            Assert.Equal(new[] { (2, 250, 50), (0, 0, 0) }, pages.Select(p => (p.CurrentPage, p.TotalItemsCount, p.CurrentPageAmountItems)));
            Assert.Equal(1, empty);
        }

        [Fact]
        public void Folders_an_aspect_changed_are_handed_on_to_be_read_again()
        {
            var folderFrame = new FolderDetailsFrame();
            var revisionFrame = new RevisionDetailsFrame();
            var manager = new DelphiNotificationManager(folderFrame, revisionFrame);
            AddFolderListToForceRefreshEventArgs handed = null;
            manager.OnAddFolderListToForceRefresh += (s, e) => handed = e;
            // The answers map is empty because the object is only passed along and compared by
            // reference, so none of its members is called.
            var changed = HostObject.Of<IVEN_AddFolderListToForceRefresh>(new Answers());

            // The notification goes through the revision frame, not the folder frame, and still
            // reaches the folder-refresh event.
            revisionFrame.TransmitToManager(changed);

            Assert.Same(changed, handed.SelectedItem);
        }

        [Fact]
        public void The_user_state_keeps_per_vault_the_last_folder_and_the_expanded_folders_and_reads_a_navigations_folder()
        {
            // Instance is one shared object rather than a new one for each test.
            var state = UserStateManager.Instance;
            IULB_Folder Folder(string guid) => HostObject.Of<IULB_Folder>(new Answers { ["GetGUID"] = _ => guid });
            var parent = new VaultFolderWrapper(Folder("P")) { Expanded = true };
            var child = new VaultFolderWrapper(Folder("C")) { Expanded = true, ParentNode = parent };
            var closed = new VaultFolderWrapper(Folder("X"));
            parent.Children.Add(child);
            parent.Children.Add(closed);

            // The last folder is kept per vault, so V2's save does not replace V1's.
            state.Save("V1", "F1");
            state.Save("V2", "F2");
            // Saving the root list records every expanded node in the tree, which is P and C but
            // not X. Saving X after expanding it adds X, and saving C after collapsing it removes
            // C, which leaves P and X.
            state.Save("V1", new[] { parent });
            closed.Expanded = true;
            state.Save("V1", closed);
            child.Expanded = false;
            state.Save("V1", child);

            Assert.Equal("F1", state.GetFolderGuid("V1"));
            Assert.Equal("F2", state.GetFolderGuid("V2"));
            Assert.Equal(new[] { "P", "X" }, state.GetAllExpandedFolderGuids("V1").OrderBy(g => g));
            // V2 never had a tree saved, so it yields an empty set.
            Assert.Empty(state.GetAllExpandedFolderGuids("V2"));

            var parameters = new Dictionary<string, string> { ["Nav_ParentFolderGUID"] = "P" };
            // GetParameter returns the stored value or, if there is none, the caller's default
            // passed as the second argument.
            var context = HostObject.Of<IEDM_AsyncContext>(new Answers
            {
                ["GetParameter"] = a => parameters.TryGetValue((string)a[0], out var v) ? v : (string)a[1],
            });
            // With only Nav_ParentFolderGUID set, the parent folder is returned only when the flag
            // is true; otherwise the result is an empty string.
            Assert.Equal("", state.GetFolderId(context, false));
            Assert.Equal("P", state.GetFolderId(context, true));
            // Once Nav_FocusFolderGUID is present, it is returned with the flag false.
            parameters["Nav_FocusFolderGUID"] = "F9";
            Assert.Equal("F9", state.GetFolderId(context, false));
        }
    }
}
