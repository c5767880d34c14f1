/*
 * Checks ServerHelper.GetFolder against a vault whose answers come from dictionaries, and checks
 * one manual-link dialog row. The constructor replaces DotNetHelpers' private lazy helper factory
 * with one whose interface-list adapters serve the objects registered in lists. Dispose puts the
 * saved factory back. GetFolder looks up each path segment with FolderByHRID under the parent's
 * GUID, and on a miss asks GetFolders for the parent's system folders, whose result arrives
 * through a callback.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Basic;
using Melnotro.Tests.GalroZo;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;
using RT_DotNetHelperFactory;
using RT_InterfaceListAdapter;
using rt_basic;
using Rt_EDMS;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.WSMDialogs
{
    /// <summary>
    /// The library dialog's vault folders (part 173; the host opens its dialogs, nothing in the tree
    /// does): a folder path is walked name by name from the vault's roots, a name the vault does
    /// not hold directly is looked for among the parent's system folders, ignoring case and
    /// passing over inactive ones.
    /// </summary>
    public class LibraryDialogFoldersTests : IDisposable
    {
        /// <summary>
        /// Reflection handle on the private static lazy factory field.
        /// </summary>
        private static readonly FieldInfo HelperFactory = typeof(DotNetHelpers).GetField("LazyFactory", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Captured when the instance is built, so Dispose can put back whatever was there before.
        /// </summary>
        private readonly object originalFactory = HelperFactory.GetValue(null);
        /// <summary>
        /// Pairs each interface list with the objects its adapter returns.
        /// </summary>
        private readonly List<Tuple<IInterfaceList, object[]>> lists = new List<Tuple<IInterfaceList, object[]>>();

        public LibraryDialogFoldersTests()
        {
            var factory = HostObject.Of<IDotNetHelperFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["CreateInterfaceListAdapter"] = a =>
                {
                    // The pair is found by reference identity to the list passed in. A list that
                    // was never added makes Find return null, and reading Item2 then throws.
                    var items = lists.Find(l => ReferenceEquals(l.Item1, a[0])).Item2;
                    return HostObject.Of<IInterfaceListAdapter>(new Dictionary<string, Func<object[], object>>
                    {
                        ["GetCount"] = _ => items.Length,
                        ["Get"] = i => items[(int)i[0]],
                    });
                },
            });
            // Wrapped in a Lazy to match the field's type.
            HelperFactory.SetValue(null, new Lazy<IDotNetHelperFactory>(() => factory));
        }

        public void Dispose() => HelperFactory.SetValue(null, originalFactory);

        /// <summary>
        /// A folder that answers its GUID, its name (HRID) and whether it is active.
        /// </summary>
        private static IULB_Folder Folder(string guid, string name, bool active) => HostObject.Of<IULB_Folder>(new Dictionary<string, Func<object[], object>>
        {
            ["GetGUID"] = _ => guid,
            ["GetHRID"] = _ => name,
            ["GetIsActive"] = _ => active,
        });

        [Fact]
        public void A_folder_path_is_found_through_the_system_folders_where_the_vault_holds_no_folder_of_that_name()
        {
            // Keys are the parent GUID, '|', then the name, which is the same form FolderByHRID
            // builds below. Root folders have an empty parent part.
            var direct = new Dictionary<string, IULB_Folder>
            {
                ["|Components"] = Folder("C", "Components", true),
                ["M|Symbols"] = Folder("S", "Symbols", true),
                ["|Old"] = Folder("O", "Old", false),
            };
            var systemList = HostObject.Of<IInterfaceList>(new Dictionary<string, Func<object[], object>>());
            // Children of Components are an inactive exact "Models", an active "models" that
            // differs only in case, and the longer "Modelsx". Only M is both active and a
            // case-insensitive match.
            lists.Add(Tuple.Create(systemList, new object[] { Folder("X", "Models", false), Folder("M", "models", true), Folder("Y", "Modelsx", true) }));
            var asked = new List<string>();
            var vault = HostObject.Of<IEDMS_Vault>(new Dictionary<string, Func<object[], object>>
            {
                ["FolderByHRID"] = a => direct.TryGetValue(a[1] + "|" + a[0], out var folder) ? folder : null,
                ["GetFolders"] = a =>
                {
                    // Records the first three arguments. The expected "C/Models/True" is the
                    // parent GUID, the name sought and a true flag.
                    asked.Add($"{a[0]}/{a[1]}/{a[2]}");
                    var result = HostObject.Of<IULB_FolderListResult>(new Dictionary<string, Func<object[], object>> { ["GetFolders"] = _ => systemList });
                    ((IEDM_AsyncCallback)a[4]).HandleResult(result);
                    return result;
                },
            });

            // The path has an empty segment between the doubled backslashes. Symbols is found
            // directly under M with no further lookup, so the empty segment is passed over.
            var symbols = ServerHelper.GetFolder(vault, @"Components\Models\\Symbols").Result;

            Assert.Equal("S", symbols.GetGUID());
            // GetFolders is asked only once, for Models, the one segment with no direct folder.
            Assert.Equal(new[] { "C/Models/True" }, asked);
            // "Old" is found directly but is inactive, so GetFolder gives null.
            Assert.Null(ServerHelper.GetFolder(vault, "Old").Result);
            // An empty path gives null as well.
            Assert.Null(ServerHelper.GetFolder(vault, "").Result);
        }

        [Fact]
        public void A_harness_row_of_an_object_that_is_no_link_object_has_no_termination()
        {
            // The row is built from an object that answers no members.
            var row = new MbsHarLinkObjectViewModel(HostObject.Of<IDMObject>(new Dictionary<string, Func<object[], object>>()));

            Assert.Null(row.Termination);
            Assert.False(row.IsConnector);
        }
    }
}
