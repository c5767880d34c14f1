/*
 * Tests what the revision previews' loads build on. As in the other aspect tests, the interface
 * list helper factory is swapped in by reflection and restored on Dispose. Lists and data folders
 * are built from dictionaries of answers: a list records its items in the test's table, and a
 * folder reports its name and the file names it was given. One test loads a folders result into
 * record wrappers for two released-file types and turns them into document items; the other reads
 * the reuse model preview parameters for each document kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Basic;
using Melnotro.Tests.GalroZo;
using Plugins.RevisionAspects.Previews.Wpf.DesignObjects;
using RT_DotNetHelperFactory;
using RT_InterfaceListAdapter;
using Rt_EDMS;
using VaultExplorer.Common.Classes;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;
using PreviewUtils = Plugins.RevisionAspects.Previews.Wpf.Classes.Utils;

namespace Melnotro.Tests.RevisionPreviewsWpf
{
    /// <summary>
    /// The revision previews (part 305). Its aspects are WPF view models that the explorer (317, not
    /// in the build) shows; Mono's WPF cannot run their loads (a dispatcher operation is not awaitable
    /// there), so the tests run what the loads rest on: a revision's data folders read into the
    /// documents the design aspect lists, and the reuse preview's parameters.
    /// </summary>
    public class DesignObjectsTests : IDisposable
    {
        /// <summary>
        /// LazyFactory is private and static. Dispose puts back the value saved in originalFactory,
        /// so other tests see the host's factory.
        /// </summary>
        private static readonly FieldInfo HelperFactory = typeof(DotNetHelpers).GetField("LazyFactory", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object originalFactory = HelperFactory.GetValue(null);
        private readonly List<Tuple<object, List<object>>> lists = new List<Tuple<object, List<object>>>();

        public DesignObjectsTests()
        {
            var factory = HostObject.Of<IDotNetHelperFactory>(new Answers
            {
                ["CreateInterfaceListAdapter"] = a => HostObject.Of<IInterfaceListAdapter>(new Answers
                {
                    ["GetCount"] = _ => Items(a[0]).Count,
                    ["Get"] = i => Items(a[0])[(int)i[0]],
                }),
            });
            HelperFactory.SetValue(null, new Lazy<IDotNetHelperFactory>(() => factory));
        }

        public void Dispose() => HelperFactory.SetValue(null, originalFactory);

        /// <summary>
        /// Finds a list by reference. Single throws when the object was not made by List.
        /// </summary>
        private List<object> Items(object list) => lists.Single(l => ReferenceEquals(l.Item1, list)).Item2;

        /// <summary>
        /// Registers the items under the new list object, so adapters created over it can read
        /// them.
        /// </summary>
        private rt_basic.IInterfaceList List(params object[] items)
        {
            var list = HostObject.Of<rt_basic.IInterfaceList>(new Answers());
            lists.Add(Tuple.Create((object)list, items.ToList()));
            return list;
        }

        /// <summary>
        /// The file count and each file's name come from the given names, and GetFile wraps the
        /// name at the index asked for.
        /// </summary>
        private IULB_DataFolder Folder(string name, params string[] files) => HostObject.Of<IULB_DataFolder>(new Answers
        {
            ["GetHRID"] = _ => name,
            ["GetFileCount"] = _ => files.Length,
            ["GetFile"] = a => HostObject.Of<IULB_DataFile>(new Answers { ["GetHRID"] = _ => files[(int)a[0]] }),
        });

        [Fact]
        public void A_revisions_files_of_the_type_asked_for_become_the_aspects_documents()
        {
            var folders = List(Folder("Released", "Board.pdf", "Assembly.pdf"), Folder("Design", "Board.PcbDoc"), Folder("Images", "Top.png"));
            var result = HostObject.Of<IULB_DataFoldersResult>(new Answers { ["GetDataFolders"] = _ => folders });

            var released = new List<EdmRecordWrapper>();
            // The same result is read twice with different types. Documents are expected from the
            // Released folder only and design snapshots from the Design folder only, while the
            // Images folder feeds neither.
            released.LoadFromFolderResult(result, TULB_ReleasedFileType.TULB_ReleasedFileType_Document);
            var designs = new List<EdmRecordWrapper>();
            designs.LoadFromFolderResult(result, TULB_ReleasedFileType.TULB_ReleasedFileType_DesignSnapshot);

            // A document item's Type is the file extension without the dot, and a released PDF is
            // not marked as a template.
            var documents = released.Select(DocumentItem.Create).ToList();
            Assert.Equal(new[] { "Board.pdf", "Assembly.pdf" }, documents.Select(d => d.HRID));
            Assert.Equal(new[] { "pdf", "pdf" }, documents.Select(d => d.Type));
            Assert.False(documents[0].IsTemplate);
            Assert.Equal(new[] { "Board.PcbDoc" }, designs.Select(DocumentItem.Create).Select(d => d.HRID));
        }

        [Fact]
        public void A_reuse_models_preview_takes_its_documents_colour_and_zoom_and_no_other_kind()
        {
            // Each supported kind gets its own background colour and the same SizeMode. The
            // numbers are asserted exactly as the code produces them.
            Assert.Equal("BackColor=4294966519|SizeMode=4", PreviewUtils.GetReuseModelPreviewParameters("sch"));
            Assert.Equal("BackColor=4285426281|SizeMode=4", PreviewUtils.GetReuseModelPreviewParameters("PCB"));
            // An unknown kind and an empty kind both throw a plain Exception, and only the message
            // tells them apart.
            Assert.Equal("Unsupported document kind", Assert.Throws<Exception>(() => PreviewUtils.GetReuseModelPreviewParameters("3D")).Message);
            Assert.Equal("Document kind is undefined", Assert.Throws<Exception>(() => PreviewUtils.GetReuseModelPreviewParameters("")).Message);
        }
    }
}
