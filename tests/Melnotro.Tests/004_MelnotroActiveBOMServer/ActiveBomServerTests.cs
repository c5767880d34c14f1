using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Comments;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using Xunit;
using AfsIssueLevel = Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom.IssueLevel;

namespace Melnotro.Tests.ActiveBOMServer
{
    public class ActiveBomServerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "abom-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in starts the plug-in: its factory merges the shared WPF resources into the
        // theme before it makes the module, which Mono cannot load.
        [Fact]
        public void Plugin_starts_up_to_the_wpf_theme()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.ActiveBOM.Server.dll", dir);

            var (code, output) = HostRun.Run(plugin, "ActiveBOM:SuppressIppPromotion=DoSuppress=True");

            Assert.True(code == 1, output);
            Assert.Contains("Melnotro.ActiveBOM.Server.dll could not be loaded", output);
            Assert.Contains("PluginFactory:BuildDictionaryByAssembly due to: Could not load file or assembly 'PresentationFramework", output);
        }

        // A change reported inside nested update blocks is handed on once, when the outermost block
        // ends; an action queued twice in a block runs once.
        [Fact]
        public void Nested_update_blocks_report_a_change_once_at_the_outermost_end()
        {
            var ended = 0;
            var ran = 0;
            var update = new BeginEndUpdate<object>(new object(), (_, _) => ended++);
            Action action = () => ran++;

            using (update.BeginEnd())
            {
                using (update.BeginEnd())
                {
                    update.OnOccurred();
                    update.InvokeOnceEnded(action);
                    update.InvokeOnceEnded(action);
                }
                Assert.Equal(0, ended);
                Assert.True(update.IsPerformingNow);
            }

            Assert.Equal(1, ended);
            Assert.Equal(1, ran);
            Assert.Throws<InvalidOperationException>(() => update.End());
        }

        // A related BOM's issue level is its most severe: invalid over warning over notification;
        // none at all is valid.
        [Fact]
        public void Issue_level_is_the_most_severe_present()
        {
            Assert.Equal(AfsIssueLevel.Warning, new[] { AfsIssueLevel.Notification, AfsIssueLevel.Warning }.GetIssueLevel());
            Assert.Equal(AfsIssueLevel.Invalid, new[] { AfsIssueLevel.Warning, AfsIssueLevel.Invalid }.GetIssueLevel());
            var none = Enumerable.Empty<AfsIssueLevel>().GetIssueLevel();
            Assert.Equal(AfsIssueLevel.Valid, none);
            Assert.NotEqual(AfsIssueLevel.Undefined, none);
        }

        // A comparison's part is found among the solutions by part number (any case), the exact
        // manufacturer first, else a solution that knows the manufacturer under another name.
        [Fact]
        public void Solution_is_found_by_part_number_and_manufacturer()
        {
            var other = Solution("Acme", "LM317", "Acme");
            var exact = Solution("TI", "lm317", "TI");
            var aliased = Solution("Texas Instruments", "LM7805", "Texas Instruments", "TI");
            var solutions = new[] { other, exact, aliased };

            Assert.Same(exact, solutions.Find(new ManufacturerPartKey("ti", "LM317")));
            Assert.Same(aliased, solutions.Find(new ManufacturerPartKey("TI", "LM7805")));
            Assert.Null(solutions.Find(new ManufacturerPartKey("TI", "LM7905")));
        }

        // A new name takes the first free number after the one asked for; without one the bare name
        // is tried first.
        [Fact]
        public void Unique_names_count_up_from_the_suffix_asked_for()
        {
            var taken = new HashSet<string> { "Custom column 1", "Custom column 2", "Notes" };
            var names = new NameUniqueness(name => !taken.Contains(name));

            Assert.Equal("Custom column 3", names.Ensure("Custom column", 1));
            Assert.Equal("Notes 1", names.Ensure("Notes"));
            Assert.Equal("Comment", names.Ensure("Comment"));
        }

        // Two comment threads on the same row: removing one leaves the other on that row.
        [Fact]
        public void Removing_a_comment_thread_keeps_the_other_threads_of_its_row()
        {
            var row = Row(withCatalogItem: true);
            var schema = HostObject.Of<IBomSchema>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Components"] = a => new List<IBomComponent> { row },
            });
            var repository = new BomCommentsRepository();
            repository.OnBomChanged(schema);
            repository.Add(Thread("t1"));
            repository.Add(Thread("t2"));

            repository.Remove("t1");

            Assert.Equal(new[] { "t2" }, repository.GetThreads(row).Select(t => t.GetThreadId()));
        }

        // A row without a catalog item is still matched by its designators.
        [Fact]
        public void A_row_without_a_catalog_item_is_matched_by_designator()
        {
            var row = Row(withCatalogItem: false);

            Assert.True(BomCommentBinding.TryGetMatchingBomRow(new[] { row }, Thread("t1"), out var found));
            Assert.Same(row, found);
        }

        private static IBomComponent Row(bool withCatalogItem)
        {
            IBomComponent row = null;
            row = HostObject.Of<IBomComponent>(new Dictionary<string, Func<object[], object>>
            {
                ["get_CatalogItem"] = a => withCatalogItem ? HostObject.Of<IBomCatalogItem>(new Dictionary<string, Func<object[], object>>()) : null,
                ["get_Parameters"] = a => HostObject.Of<IBomParameterDictionary>(new Dictionary<string, Func<object[], object>>
                {
                    ["Get"] = p => (string)p[0] == "Designator" ? "R1" : "",
                }),
                ["Equals"] = a => ReferenceEquals(a[0], row),
                ["GetHashCode"] = a => 1,
            });
            return row;
        }

        private static Rt_Comments.Interfaces.ICommentThread Thread(string id) =>
            HostObject.Of<Rt_Comments.Interfaces.ICommentThread>(new Dictionary<string, Func<object[], object>>
            {
                ["GetThreadId"] = a => id,
                ["GetExtraProperty"] = a => (string)a[0] == "BomDesignator" ? "[\"R1\"]" : null,
            });

        private static IActiveBomSolution Solution(string manufacturer, string mpn, params string[] manufacturerNames) =>
            HostObject.Of<IActiveBomSolution>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Manufacturer"] = a => manufacturer,
                ["get_ManufacturerPartNo"] = a => mpn,
                ["get_ManufacturerNames"] = a => new HashSet<string>(manufacturerNames),
            });
    }
}
