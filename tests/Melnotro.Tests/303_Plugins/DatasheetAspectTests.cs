/*
 * Runs the datasheet aspect's Utils functions against a vault whose methods answer from
 * dictionaries of functions. The constructor uses reflection to replace DotNetHelpers' private
 * lazy helper factory with one whose list adapters read item lists the test keeps, and it writes a
 * temporary file with a .pdf name. Dispose restores the saved factory and deletes the file. The
 * first test follows a release: hash the file, find the vault item that already holds that hash,
 * then link it to the component. The second reads a link's parameters from a revision.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Basic;
using Melnotro.Tests.GalroZo;
using Plugins.RevisionAspects.Datasheet.Wpf;
using RT_CommonInterfaces;
using RT_DotNetHelperFactory;
using RT_InterfaceListAdapter;
using Rt_EDMS;
using VaultExplorer.Plugins;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.DatasheetAspect
{
    /// <summary>
    /// The datasheet aspect (part 303) as the explorer's aspect form and its view model use it: a file
    /// dropped on a component's revision becomes a datasheet link in the vault. Its view model and
    /// view are WPF, which Mono lacks, so the file is released through the aspect's vault functions
    /// the view model's release calls.
    /// </summary>
    public class DatasheetAspectTests : IDisposable
    {
        private const string DatasheetLinkType = "3F4AE0F7-CE34-4626-B5AE-C87D2E3AE56D";
        /// <summary>
        /// LazyFactory is private and static, so the replacement affects every caller in the
        /// process until Dispose puts back the value saved in originalFactory.
        /// </summary>
        private static readonly FieldInfo HelperFactory = typeof(DotNetHelpers).GetField("LazyFactory", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object originalFactory = HelperFactory.GetValue(null);
        /// <summary>
        /// Pairs each interface list the vault hands out with the items added to it, so an adapter
        /// made over that list can find its contents by reference.
        /// </summary>
        private readonly List<Tuple<object, List<object>>> lists = new List<Tuple<object, List<object>>>();
        private readonly string file = Path.Combine(Path.GetTempPath(), "vxp303-" + Guid.NewGuid().ToString("N") + ".pdf");

        public DatasheetAspectTests()
        {
            var factory = HostObject.Of<IDotNetHelperFactory>(new Answers
            {
                ["CreateInterfaceListAdapter"] = a =>
                {
                    var items = Items(a[0]);
                    return HostObject.Of<IInterfaceListAdapter>(new Answers
                    {
                        ["GetCount"] = _ => items.Count,
                        ["Get"] = i => items[(int)i[0]],
                        ["Add"] = i => { items.Add(i[0]); return items.Count - 1; },
                    });
                },
            });
            HelperFactory.SetValue(null, new Lazy<IDotNetHelperFactory>(() => factory));
            File.WriteAllText(file, "datasheet of a part");
        }

        public void Dispose()
        {
            HelperFactory.SetValue(null, originalFactory);
            File.Delete(file);
        }

        /// <summary>
        /// Single throws if the list was not created through CreateInterfaceList, or if it was
        /// registered twice.
        /// </summary>
        private List<object> Items(object list) => lists.Single(l => ReferenceEquals(l.Item1, list)).Item2;

        /// <summary>
        /// A failed result carries the message "refused", and a successful one carries an empty
        /// message.
        /// </summary>
        private static IEDM_Result Outcome(bool success) =>
            HostObject.Of<IEDM_Result>(new Answers { ["GetSuccess"] = _ => success, ["GetFirstErrorMessage"] = _ => success ? "" : "refused" });

        [Fact]
        public void A_file_the_vault_already_holds_is_linked_to_the_component_as_its_datasheet()
        {
            string hash;
            // The expected hash is the file's MD5 as upper-case hex, with the dashes that
            // BitConverter puts between bytes removed.
            using (var md5 = MD5.Create())
                hash = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "");
            var asked = new List<string>();
            var link = new Dictionary<string, string>();
            List<object> added = null;
            var vault = HostObject.Of<IEDMS_Vault>(new Answers
            {
                ["GetVaultGUID"] = _ => "V1",
                ["GetItemRevisionGUIDsByParameter"] = a =>
                {
                    asked.Add(a[0] + "=" + a[1]);
                    return HostObject.Of<IULB_GUIDsResult>(new Answers
                    {
                        ["GetResult"] = _ => Outcome(true),
                        ["GetGUIDs"] = _ => HostObject.Of<IStrings>(new Answers { ["GetCount"] = _ => 1, ["GetItem"] = _ => "DS-REV" }),
                    });
                },
                ["ItemRevisionByGUID"] = a => (string)a[0] == "DS-REV"
                    ? HostObject.Of<IULB_ItemRevision>(new Answers { ["GetItemGUID"] = _ => "DS-ITEM" })
                    : null,
                ["CreateItemLink"] = _ => HostObject.Of<IULB_ItemLink>(new Answers
                {
                    ["SetParameter"] = a => { link[(string)a[0]] = (string)a[1]; return null; },
                    ["SetParentItemGUID"] = a => { link["Parent"] = (string)a[0]; return null; },
                    ["SetChildItemGUID"] = a => { link["Child"] = (string)a[0]; return null; },
                    ["SetParentVaultGUID"] = a => { link["ParentVault"] = (string)a[0]; return null; },
                    ["SetChildVaultGUID"] = a => { link["ChildVault"] = (string)a[0]; return null; },
                    ["SetLinkTypeGUID"] = a => { link["Type"] = (string)a[0]; return null; },
                }),
                ["CreateInterfaceList"] = _ =>
                {
                    var list = HostObject.Of<rt_basic.IInterfaceList>(new Answers());
                    lists.Add(Tuple.Create((object)list, new List<object>()));
                    return list;
                },
                ["AddItemLinks"] = a =>
                {
                    // Captures the items of the list handed in, which must hold exactly one link.
                    added = Items(a[0]);
                    return HostObject.Of<IEDM_AsyncBasicResult>(new Answers { ["GetResult"] = _ => Outcome(true) });
                },
            });

            // The steps of the view model's release (Utils.AddDatasheetFromFile; its list of rows is WPF).
            Assert.Equal(hash, Utils.GetFileHash(file));
            // The vault already holds a revision with this hash, so the release returns that
            // revision's item rather than a new one. shortName comes back as the file's name and
            // becomes the link's FileName parameter.
            Assert.Equal("DS-ITEM", Utils.ReleaseFileToVault(vault, "F1", file, hash, "Part datasheet", out var shortName));
            Assert.True(Utils.CreateItemLink(vault, "CMP-ITEM", "DS-ITEM", shortName, Utils.GetFileSize(file), hash, "Part datasheet"));

            // Exactly one vault search was made, and it searched by the FileHash parameter.
            Assert.Equal(new[] { "FileHash=" + hash }, asked);
            Assert.Single(added);
            Assert.Equal(Path.GetFileName(file), link["FileName"]);
            Assert.Equal(hash, link["FileHash"]);
            Assert.Equal("Part datasheet", link["Caption"]);
            // The component item is the parent and the datasheet item the child, both in vault V1,
            // under the datasheet link type.
            Assert.Equal(new[] { "CMP-ITEM", "DS-ITEM", "V1", "V1", DatasheetLinkType },
                new[] { link["Parent"], link["Child"], link["ParentVault"], link["ChildVault"], link["Type"] });
        }
        [Fact]
        public void A_datasheet_the_component_editor_hands_in_opens_by_its_vault_item_file_and_caption()
        {
            // No ItemLinkGUID or FileHash parameter is given, so GetParameterByName answers null
            // for them and the link reads them as empty strings.
            var parameters = new Dictionary<string, string>
            {
                ["VaultGUID"] = "V1", ["FileName"] = "ds.pdf", ["Caption"] = "Part datasheet", ["State"] = "Inserted",
            };
            var revision = HostObject.Of<IULB_ItemRevision>(new Answers
            {
                ["GetGUID"] = _ => "L1",
                ["GetItemGUID"] = _ => "DS-ITEM",
                ["GetParameterByName"] = a => parameters.TryGetValue((string)a[0], out var value) ? value : null,
            });

            var link = Utils.GetItemLinkParameters(revision);

            Assert.Equal(new[] { "", "", "Inserted" }, new[] { link.ItemLinkGUID, link.FileHash, link.State });
            // The command parameter joins vault, item, file name and caption as Name=Value pairs
            // separated by |. It takes the item from the revision's GetItemGUID, not from the
            // parameters.
            Assert.Equal("VaultGUID=V1|ItemGUID=DS-ITEM|FileName=ds.pdf|Caption=Part datasheet", link.FormatCommandParameter());
        }
    }
}
