/*
 * Drives FoldersTreeViewModel and FoldersTabViewModel directly over folders made with HostObject.
 * Tree builds a vault with GUID V1 whose async contexts all share one parameter dictionary. It
 * then passes each folder to UpdateNode in the order given, with parents listed before their
 * children. The tests use the result for path navigation, for the tree's custom sort handler, and
 * for deleting nodes while the selection follows.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Tests.GalroZo;
using Rt_EDMS;
using VaultExplorer.Common.Classes;
using VaultExplorer.Wpf.ViewModels;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.VaultExplorerWpf
{
    /// <summary>
    /// The explorer's folder tree (part 321) over a vault's folders: the tree its view model builds,
    /// a path typed in the path box found in it, the order of its nodes, a
    /// selected folder deleted. Its views are WPF, which Mono lacks: the view models are driven.
    /// </summary>
    public class FoldersTreeTests
    {
        /// <summary>
        /// Every folder gets the default type except the one given type V in the sort test. Folders
        /// left at weight 0 are compared by name in that test.
        /// </summary>
        private static IULB_Folder Folder(string guid, string name, string parent, string type = "28E8A24F-56A4-4384-93B1-BEC0FB2687AD", int weight = 0) =>
            HostObject.Of<IULB_Folder>(new Answers
            {
                ["GetGUID"] = _ => guid,
                ["GetHRID"] = _ => name,
                ["GetParentFolderGUID"] = _ => parent,
                ["GetFolderTypeGUID"] = _ => type,
                ["GetWeight"] = _ => weight,
            });

        private static FoldersTreeViewModel Tree(params IULB_Folder[] folders)
        {
            var parameters = new Dictionary<string, string>();
            // SetParameter and GetParameter share one dictionary, so a value set through one
            // context is seen by every other context the vault creates. GetParameter falls back to
            // its second argument.
            var vault = HostObject.Of<IEDMS_Vault>(new Answers
            {
                ["GetVaultGUID"] = _ => "V1",
                ["CreateAsyncContext"] = _ => HostObject.Of<IEDM_AsyncContext>(new Answers
                {
                    ["SetParameter"] = a => { parameters[(string)a[0]] = (string)a[1]; return null; },
                    ["GetParameter"] = a => parameters.TryGetValue((string)a[0], out var v) ? v : (string)a[1],
                }),
            });
            // The vault is set before any node is added, so the tree already has a vault while it
            // is being built.
            var tree = new FoldersTreeViewModel { CurrentVault = vault };
            foreach (var folder in folders)
            {
                // Each folder is added on its own, and the tree places it under the parent named
                // by GetParentFolderGUID.
                tree.UpdateNode(null, null, folder, true);
            }

            return tree;
        }

        [Fact]
        public void A_typed_path_becomes_the_folders_tabs_navigation_command_which_selects_its_folder()
        {
            var tree = Tree(Folder("F1", "Components", ""), Folder("F2", "Resistors", "F1"), Folder("F3", "Capacitors", "F1"));
            var tab = new FoldersTabViewModel { FoldersTreeModel = tree };

            // The path box's submission (its breadcrumbs are WPF menu items, which Mono lacks); a
            // path's names are separated by the system's separator.
            var path = Path.Combine("Components", "Resistors");
            // The command is the tab's Navigate URL with vault GUID V1, the Folders plug-in and
            // the typed path appended unchanged as FolderPath.
            var command = tab.GenerateNavigationUrl(path);

            Assert.Equal("DXP://VaultExplorer:Navigate?VaultGUID=V1&Plugin=Folders&FolderPath=" + path, command);
            // The path is taken back out of the command and matched name by name from the root:
            // Components, then Resistors, selects F2.
            Assert.True(tree.SelectFolderByPath(VaultExplorer.Common.Utils.Helpers.GetFolderPathFromDxpCommand(command)));
            Assert.Equal("F2", tree.SelectedFolder.Guid);
            Assert.Equal(path, tree.SelectedNodePath());
            // A path whose names do not all exist returns false and leaves the earlier selection
            // as it was.
            Assert.False(tree.SelectFolderByPath(Path.Combine("Components", "Diodes", "Small")));
            Assert.Equal("F2", tree.SelectedFolder.Guid);
        }

        [Fact]
        public void Virtual_folders_come_first_then_folders_by_weight_and_else_by_name()
        {
            // The tree itself is the sort handler, and it compares the wrappers it is given
            // without any folders being added.
            var handler = (ICustomSortHandler)Tree();
            var advancedSearch = new VaultFolderWrapper(Folder("V", "Search", "", type: "V"));
            var heavy = new VaultFolderWrapper(Folder("A", "Alpha", "", weight: 2));
            var light = new VaultFolderWrapper(Folder("B", "Beta", "", weight: 1));
            var plainA = new VaultFolderWrapper(Folder("C", "Alpha", ""));
            var plainB = new VaultFolderWrapper(Folder("D", "Beta", ""));

            int Compare(object x, object y, bool ascending = true)
            {
                // Handled must return true for the Hrid column; result holds the comparison's
                // outcome.
                Assert.True(handler.Handled(x, y, "Hrid", ascending, out var result));
                return result;
            }

            // The type-V folder gives -1 in ascending order and 1 in descending order, so the
            // result flips with the direction.
            Assert.Equal(-1, Compare(advancedSearch, heavy));
            Assert.Equal(1, Compare(advancedSearch, heavy, ascending: false));
            // Weight 2 against weight 1 gives 1 in ascending order, so the heavier folder sorts
            // after the lighter one.
            Assert.Equal(1, Compare(heavy, light));
            // With both weights at 0 the names decide, and Alpha comes before Beta.
            Assert.True(Compare(plainA, plainB) < 0);
            // For a column other than Hrid the handler declines and gives no result.
            Assert.False(handler.Handled(plainA, plainB, "Description", true, out _));
        }

        [Fact]
        public void Deleting_the_selected_folder_selects_the_sibling_in_its_place_then_the_parent()
        {
            // F1 has children F2, F3 and F4 in that order.
            var tree = Tree(Folder("F1", "Components", ""), Folder("F2", "A", "F1"), Folder("F3", "B", "F1"), Folder("F4", "C", "F1"));
            // Folders holds nested nodes too, not only roots, which is why F3 can be found here.
            tree.SelectedFolder = tree.Folders.Single(f => f.Guid == "F3");

            // Removing the selected middle child selects the sibling that takes its place, F4.
            tree.DeleteNode("F3");

            Assert.Equal("F4", tree.SelectedFolder.Guid);
            Assert.Equal(new[] { "F2", "F4" }, tree.Folders.Single(f => f.Guid == "F1").Children.Select(c => c.Guid));

            // Once these two deletions remove F1's last children, the selection reaches the
            // parent.
            tree.DeleteNode("F4");
            tree.DeleteNode("F2");

            Assert.Equal("F1", tree.SelectedFolder.Guid);
            // F1 is now the only node left in Folders.
            Assert.Equal(new[] { "F1" }, tree.Folders.Select(f => f.Guid));
        }
    }
}
