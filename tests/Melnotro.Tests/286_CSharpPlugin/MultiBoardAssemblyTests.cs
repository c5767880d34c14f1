/*
 * Checks the multi-board assembly plugin in two ways. HostRun shows that the host cannot load the
 * module, and the other tests call its types directly through the mba286 alias. Mate builds mating
 * pairs for the MatesCollection tests, and Square and Contour build square regions with square
 * holes for RegionsHelper. The tree tests link DocumentTreeNodes by hand. The last test composes
 * the configuration panel from a TypeCatalog and a repository over HostObject view configurations,
 * recording each setter call in a list.
 */
extern alias mba286;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Tests.HostTests;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Melnotro.Tests.GalroZo;
using MultiBoardAssembly.DocumentPanel.Services;
using MultiBoardAssembly.DocumentPanel.Services.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration;
using RT_MBA.Types;
using RT_MBA.ViewConfiguration;
using Xunit;
using BoardItems = mba286::CSharpPlugin.PCBLoad.Board.Items;
using Matings = mba286::CSharpPlugin.Parts.Matings;
using Regions = mba286::CSharpPlugin.PCBLoad.Board.Utils.Regions;

namespace Melnotro.Tests.MultiBoardAssemblyServer
{
    /// <summary>
    /// Part 286, the multi-board assembly server. Its assembly documents need the native 3D viewer,
    /// which is not here: on the host stand-in its commands run with no assembly document. The rules
    /// its documents rest on run here: the mates a document keeps and loads, the board regions the
    /// loader places objects in and clips tracks by, the assembly tree.
    /// </summary>
    public class MultiBoardAssemblyTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mba-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void On_the_host_the_server_stops_at_loading_for_its_views_need_wpf()
        {
            string plugin = HostRun.CopyPlugin("MultiBoardAssembly.dll", dir);
            string step = Path.Combine(dir, "Part.step");
            File.WriteAllText(step, "ISO-10303-21;");

            // The command imports a STEP part from the file written above, but it exits with 1
            // because the module fails to load.
            var (code, output) = HostRun.Run(plugin, "MultiBoardAssembly:ImportPart=Part=STEP|FileName=" + step);

            // The server's document view holds WPF controls (the mate distance setter), which Mono
            // lacks: the host stand-in cannot create the module, so no command of it runs.
            Assert.True(code == 1, output);
            Assert.Contains("MultiBoardAssembly.dll could not be loaded", output);
            Assert.Contains("PresentationFramework", output);
        }

        /// <summary>
        /// The two sides differ in ComponentUID, FaceNum and FaceGlyphIndex, so a mate's sides can
        /// be told apart. The environment defaults to Assembly.
        /// </summary>
        private static Matings.MatingPair Mate(int id, int partA, int partB, Matings.MatingPair.MateEnvironment environment = Matings.MatingPair.MateEnvironment.Assembly) =>
            new Matings.MatingPair
            {
                MateID = id,
                Environment = environment,
                ItemA = new Matings.MatingItem { SuperassemblyUID = partA, ComponentUID = 1, FaceNum = 2, FaceGlyphIndex = 0 },
                ItemB = new Matings.MatingItem { SuperassemblyUID = partB, ComponentUID = 3, FaceNum = 4, FaceGlyphIndex = 1 },
            };

        [Fact]
        public void A_mate_the_viewer_sends_again_replaces_the_one_of_its_id_and_only_mates_between_parts_are_saved()
        {
            var mates = new Matings.MatesCollection();
            var first = mates.AddMateOrReplace(Mate(1, 10, 11), out bool firstIsNew);
            var again = Mate(1, 10, 12);
            // The same MateID 1 with a different second part replaces the stored mate. The call
            // returns the object passed in and reports it as not new.
            var stored = mates.AddMateOrReplace(again, out bool againIsNew);
            // Mate 2 lies in the Components environment, between two faces of part 10.
            mates.AddMateOrReplace(Mate(2, 10, 10, Matings.MatingPair.MateEnvironment.Components), out _);

            Assert.True(firstIsNew);
            Assert.False(againIsNew);
            Assert.Same(again, stored);
            // The replacement keeps its place: the ids stay 1, 2.
            Assert.Equal(new[] { 1, 2 }, mates.MatingPairs.Select(m => m.MateID));
            Assert.Equal(12, mates.GetMate(1).ItemB.SuperassemblyUID);
            Assert.Equal(new[] { 2 }, mates.GetComponentMates().Select(m => m.MateID));
            Assert.Equal(new[] { 1 }, mates.GetAssembliesMatesCollection().MatingPairs.Select(m => m.MateID));
            // Part 10 with component 3 matches only mate 2, whose ItemB is 10/3. Mate 1 now has
            // 12/3 on that side.
            Assert.Equal(new[] { 2 }, mates.FindMates(10, 3).Select(m => m.MateID));
        }

        [Fact]
        public void Loaded_mates_follow_their_parts_new_ids_and_legacy_mates_are_not_added()
        {
            var mates = new Matings.MatesCollection();
            mates.AddMateOrReplace(Mate(1, 1, 2), out _);
            var loaded = new Matings.MatesCollection();
            var withGlyphs = Mate(1, 5, 6);
            withGlyphs.GlyphPositionA = new Matings.GlyphPosition();
            withGlyphs.GlyphPositionB = new Matings.GlyphPosition();
            loaded.MatingPairs.Add(withGlyphs);

            // The loaded mate's id 1 is already taken, so it is added as 2. The correction map
            // renames its parts 5→7 and 6→8.
            mates.AddMatesWithCorrection(new Dictionary<int, int> { [5] = 7, [6] = 8 }, loaded, null, out bool legacy);

            Assert.False(legacy);
            var added = mates.MatingPairs.Last();
            Assert.Equal(2, added.MateID);
            Assert.Equal((7, 8), (added.ItemA.SuperassemblyUID, added.ItemB.SuperassemblyUID));

            var old = new Matings.MatesCollection();
            old.MatingPairs.Add(Mate(4, 5, 6));
            // This mate has no glyph positions, unlike the one above. It is taken as legacy and
            // not added, so the count stays 2.
            mates.AddMatesWithCorrection(new Dictionary<int, int>(), old, null, out bool oldIsLegacy);

            Assert.True(oldIsLegacy);
            Assert.Equal(2, mates.MatingPairs.Count);
        }

        private static BoardItems.BoardRegion Square(int uid, int x0, int y0, int size, params (int X, int Y, int Size)[] holes)
        {
            // The first contour is the outline; each further contour is a hole.
            var contours = new List<BoardItems.BoardRegion.BoardRegionContour> { Contour(x0, y0, size) };
            contours.AddRange(holes.Select(h => Contour(h.X, h.Y, h.Size)));
            return new BoardItems.BoardRegion { InternalUID = uid, Contours = contours };
        }

        /// <summary>
        /// The four corners are given in order around the square.
        /// </summary>
        private static BoardItems.BoardRegion.BoardRegionContour Contour(int x0, int y0, int size) =>
            new BoardItems.BoardRegion.BoardRegionContour
            {
                Points = new List<BoardItems.BoardPoint>
                {
                    new BoardItems.BoardPoint(x0, y0), new BoardItems.BoardPoint(x0 + size, y0),
                    new BoardItems.BoardPoint(x0 + size, y0 + size), new BoardItems.BoardPoint(x0, y0 + size),
                },
            };

        [Fact]
        public void A_point_is_in_the_region_whose_outline_holds_it_and_out_of_its_holes()
        {
            // Region 1 covers 0..1000 with a hole over 400..600, and region 2 covers 2000..3000.
            var regions = new Regions.RegionsHelper(new List<BoardItems.BoardRegion>
            {
                Square(1, 0, 0, 1000, (400, 400, 200)),
                Square(2, 2000, 0, 1000),
            });

            Assert.Equal(1, regions.GetRegion(100, 100, false));
            Assert.Equal(2, regions.GetRegion(2500, 500, false));
            // In the hole of region 1: in no region, but region 1 is the nearest.
            Assert.Equal(Regions.RegionsHelper.NOREGION, regions.GetRegion(500, 500, false));
            // With the flag left at its default, the nearest region is returned. For (500,500)
            // that is region 1. For (1900,500), region 2's edge at 2000 is 100 away against 900 to
            // region 1's edge at 1000, so region 2.
            Assert.Equal(1, regions.GetRegion(500, 500));
            Assert.Equal(2, regions.GetRegion(1900, 500));
        }

        [Fact]
        public void A_track_across_two_regions_is_clipped_into_a_piece_in_each()
        {
            var regions = new Regions.RegionsHelper(new List<BoardItems.BoardRegion>
            {
                Square(1, 0, 0, 1000),
                Square(2, 1000, 0, 1000),
            });
            // The track runs from x 500 to 1500 at y 500, crossing the shared edge at x 1000. Its
            // width of 100 gives a half-width of 50.
            var track = new BoardItems.BoardGeometryItemPartTrack
            {
                PointFrom = new BoardItems.BoardPoint(500, 500),
                PointTo = new BoardItems.BoardPoint(1500, 500),
                Width = 100,
            };

            Assert.Equal(Regions.RegionsHelper.SEVERALREGIONS, regions.GetBoardGeometryItemRegions(track));
            var pieces = regions.FindPositiveTrackRegionsContour(track);

            Assert.Equal(new[] { 1, 2 }, pieces.Keys.OrderBy(k => k));
            foreach (var piece in pieces.Values)
            {
                // Each piece is a triangle list, so its index count is a nonzero multiple of 3.
                Assert.True(piece.Indices.Count > 0 && piece.Indices.Count % 3 == 0);
                // 500 ± 50 from the half-width, with 1 of slack.
                Assert.All(piece.Vertices, v => Assert.InRange(v.Y, 449, 551));
            }
            // Each piece stops at the shared edge x 1000. The other end may reach half the width
            // past the track's endpoint (450 or 1550), with 1 of slack.
            Assert.All(pieces[1].Vertices, v => Assert.InRange(v.X, 449, 1000));
            Assert.All(pieces[2].Vertices, v => Assert.InRange(v.X, 1000, 1551));
        }

        [Fact]
        public void A_nested_assembly_is_found_in_the_tree_with_the_node_that_holds_it()
        {
            var root = new mba286::CSharpPlugin.DocumentTreeNode("Root", "Root", "Root", "Root");
            var nested = new mba286::CSharpPlugin.DocumentTreeNode("A", "A.MbaDoc", "A1", "Left");
            var inner = new mba286::CSharpPlugin.DocumentTreeNode("B", "B.MbaDoc", "B1", "Inner");
            nested.AddChild(inner);
            root.AddChild(nested);

            // FindNode matches on the first constructor argument and returns the node with its
            // parent; it gives null when nothing matches.
            var found = root.FindNode(n => n.DataModelUniqueId == "B", root);
            var visited = new List<string>();
            // Traverse visits a parent before its children, starting from the given parent, here
            // null, shown as "-".
            root.Traverse((node, parent) => visited.Add((parent?.DataModelUniqueId ?? "-") + ">" + node.DataModelUniqueId), null);

            Assert.Same(inner, found.Item1);
            Assert.Same(nested, found.Item2);
            Assert.Null(root.FindNode(n => n.DataModelUniqueId == "C", root));
            Assert.Equal(new[] { "->Root", "Root>A", "A>B" }, visited);
        }

        // The view configuration panel as the document view builds it (DocumentViewInstance), composed
        // by the composition of the module's catalog (the module itself cannot be made under Mono: its
        // view configurations hold the document view's WPF controls): its pages get the property
        // accessor, read the document's view configuration and write a change to it at once.
        [Fact]
        public void The_configuration_panel_is_composed_and_its_pages_write_their_changes_at_once()
        {
            var composition = new CompositionContainer(new TypeCatalog(typeof(mba286::Melnotro.Designer.MultiBoardAssembly.Server.ComponentCompositionService),
                typeof(MBAPromotionService), typeof(PropertyAccessorService)));
            // The container exports itself, so composed parts that import it receive this
            // container.
            composition.ComposeExportedValue(composition);
            var written = new List<string>();
            var sectionView = HostObject.Of<IMBA_SectionViewConfiguration>(new Dictionary<string, Func<object[], object>>
            {
                ["SetState_FlipCutoutZone"] = a => { written.Add("cutout " + a[0]); return null; },
            });
            var view3D = HostObject.Of<IMBA_View3DOptions>(new Dictionary<string, Func<object[], object>>
            {
                ["SetState_ProjectionType"] = a => { written.Add("projection " + a[0]); return null; },
            });
            var configuration = HostObject.Of<IMBA_ViewConfiguration>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_SectionViewConfiguration"] = _ => sectionView,
                ["GetState_View3DOptions"] = _ => view3D,
            });
            var panel = new ConfigurationViewModel(null, new MultiboardAssemblyDocumentRepository(configuration));

            // Fills the panel's imports, including the property accessor, from the container.
            composition.GetExportedValue<Melnotro.Designer.Mechatronic.Contracts.Composition.IComponentCompositionService>().SatisfyImportsOnce(panel);
            // Reload reads the document's view configuration through the repository.
            panel.Reload();
            panel.SectionOptionsViewModel.IsInvertCuttout = true;
            // Two projection changes in a row. The recorded list holds a single projection entry,
            // the orthographic one.
            panel.Document3DOptionsViewModel.ProjectionType = TMBAProjectionType.ptPerspective;
            panel.Document3DOptionsViewModel.ProjectionType = TMBAProjectionType.ptOrthographic;

            Assert.Equal(new[] { "cutout True", "projection ptOrthographic" }, written);
            // The panel marks itself modified once a page has written a change.
            Assert.True(panel.IsModified);
        }
    }
}
