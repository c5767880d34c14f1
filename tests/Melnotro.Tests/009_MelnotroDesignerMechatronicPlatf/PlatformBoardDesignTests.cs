/*
 * Checks the platform board design service's validation of a rigid-flex design before a push, and
 * the layer-stack choice of the platform importer. Compose builds the service from two designer
 * parts and the platform part, with every host service built by HostObject.Of. The constructor
 * sets a global client for each test, and Dispose clears it. RigidFlex lays out a 2000000 by
 * 1000000 board, split at x 1000000 into a locked rigid region and a flex one. Check adds the
 * given bends, applies an optional change to the design and returns the issues IsDesignValid
 * reports. The last test reaches the importer's private FindRegionLayerStack through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Melnotro.Designer.Mechatronic;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Designer.Mechatronic.Platform.Interfaces;
using Melnotro.Tests.GalroZo;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic.Platform
{
    /// <summary>
    /// The platform's board design service (009) composed with the designer's geometry and units
    /// services (007) as the designer composes them (MEF); the host's board and services answered
    /// plainly. Its job here: a design is checked before it is pushed.
    /// </summary>
    public class PlatformBoardDesignTests : IDisposable
    {
        /// <summary>
        /// more is passed on to HostObject.Of; the tests use it to give board objects the
        /// IPCB_BoardEx or IPCB_BoardEx2 interfaces as well.
        /// </summary>
        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers = null, params Type[] more) =>
            HostObject.Of<T>(answers ?? new Dictionary<string, Func<object[], object>>(), more);

        /// <summary>
        /// xUnit makes a new instance for each test, so this client is set before every test and
        /// Dispose clears it afterwards.
        /// </summary>
        public PlatformBoardDesignTests()
        {
            // The host's rigid-flex 2.0 option is off.
            DXP.GlobalVars.Client = Fake<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetInternalOptions"] = a => Fake<RT_ClientServerInterface.IInternalOptions>(new Dictionary<string, Func<object[], object>> { ["ReadFeatureBoolean"] = b => false }),
            });
        }

        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>
        /// Two designer parts (units and geometry) plus the platform service are composed, with
        /// each of their host imports answered by an exported value.
        /// </summary>
        private static IBoardDesignService Compose(out IErrorHandlingService errors)
        {
            var designer = typeof(MelnotroMD5).Assembly;
            var platform = typeof(IPlatformProjectService).Assembly;
            var container = new CompositionContainer(new TypeCatalog(
                designer.GetType("Melnotro.Designer.Mechatronic.MeasurementUnitsService", true),
                designer.GetType("Melnotro.Designer.Mechatronic.Core.BoardGeometryService", true),
                platform.GetType("Melnotro.Designer.Mechatronic.Platform.PlatformBoardDesignService", true)));
            errors = Fake<IErrorHandlingService>(new Dictionary<string, Func<object[], object>> { ["get_Logger"] = a => NLog.LogManager.GetLogger("test") });
            container.ComposeExportedValue(errors);
            container.ComposeExportedValue(Fake<IPlatformProjectService>());
            container.ComposeExportedValue(Fake<IApplicationSpecificServiceFactory>());
            container.ComposeExportedValue(Fake<IFlavor>());
            container.ComposeExportedValue(Fake<IRepositoryService>());
            container.ComposeExportedValue(Fake<IServerConnectionService>());
            container.ComposeExportedValue(Fake<IComponentCompositionService>());
            container.ComposeExportedValue(Fake<IHostingEnvironmentService>());
            return container.GetExportedValue<IBoardDesignService>();
        }

        /// <summary>
        /// A closed rectangle: five points, the last repeating the first.
        /// </summary>
        private static PolylineShape Rectangle(int x1, int y1, int x2, int y2) => new PolylineShape
        {
            Points = new[] { new BoardPoint(x1, y1), new BoardPoint(x2, y1), new BoardPoint(x2, y2), new BoardPoint(x1, y2), new BoardPoint(x1, y1) },
        };

        /// <summary>
        /// The region spans x1 to x2 across the full board height of 1000000, with its layer Z
        /// range from 0 to 1000.
        /// </summary>
        private static BoardRegion Region(string name, bool flex, bool locked, int x1, int x2) => new BoardRegion
        {
            Name = name, IsFlex = flex, IsLocked3d = locked, RegionLayerZTop = 1000, RegionLayerZBottom = 0,
            Shape = new ComplexShape { Shapes = new GeometricShape[] { Rectangle(x1, 0, x2, 1000000) } },
        };

        /// <summary>
        /// Each bend has radius 10000 and angle 90, and affects only the region named Flex.
        /// </summary>
        private static BendingLine Bend(int x1, int y1, int x2, int y2) =>
            new BendingLine(new BoardPoint(x1, y1), new BoardPoint(x2, y2)) { Radius = 10000, Angle = 90, AffectedRegions = new List<string> { "Flex" } };

        private static BoardDesignData RigidFlex(IErrorHandlingService errors, params BendingLine[] bends)
        {
            var design = new BoardDesignData(new BoardComponentType[0], new BoardHole[0], new BoardCutout[0], new BoardArea[0], false, errors)
            {
                BoardOutline = new ComplexShape { Shapes = new GeometricShape[] { Rectangle(0, 0, 2000000, 1000000) } },
                Vias = new BoardVia[0],
                BoardLayers = new List<BoardLayer>(),
            };
            // The region names key the dictionary and are the names that the split line and the
            // bends' AffectedRegions refer to.
            design.BoardRegions = new Dictionary<string, BoardRegion> { ["Rigid"] = Region("Rigid", false, true, 0, 1000000), ["Flex"] = Region("Flex", true, false, 1000000, 2000000) };
            // The split at x 1000000 puts Rigid on its left and Flex on its right, matching the
            // two regions' x ranges.
            design.BoardSplitLines = new List<SplitLine> { new SplitLine(new BoardPoint(1000000, 0), new BoardPoint(1000000, 1000000)) { LeftRegionName = "Rigid", RightRegionName = "Flex" } };
            design.BoardBendingLines = bends.ToList();
            return design;
        }

        /// <summary>
        /// Each call composes a fresh service. The board aggregation answers a PCB board that also
        /// implements IPCB_BoardEx2. Of the three issue lists passed to IsDesignValid, only the
        /// first is returned.
        /// </summary>
        private static List<IssueDescriptor> Check(BendingLine[] bends, out bool valid, Action<BoardDesignData> change = null)
        {
            var service = Compose(out var errors);
            var board = Fake<IPCBBoardAggregation>(new Dictionary<string, Func<object[], object>>
            {
                ["get_PcbBoard"] = a => Fake<IPCB_Board>(null, typeof(IPCB_BoardEx2)),
            });
            var issues = new List<IssueDescriptor>();
            var design = RigidFlex(errors, bends);
            change?.Invoke(design);
            valid = service.IsDesignValid(board, design, issues, new List<IssueDescriptor>(), new List<IssueDescriptor>());
            return issues;
        }

        [Fact]
        public void Crossing_bends_fail_the_platforms_check_before_a_push()
        {
            // A vertical bend at x 1500000 and a horizontal bend at y 500000 cross at (1500000,
            // 500000), inside the flex region.
            var issues = Check(new[] { Bend(1500000, 100000, 1500000, 900000), Bend(1200000, 500000, 1800000, 500000) }, out var valid);

            Assert.False(valid);
            Assert.Contains(issues, i => i.ObjectType == BoardObjectType.BendingLine && i.Message.StartsWith("Bending areas are intersected"));
        }

        [Fact]
        public void Bends_far_apart_in_the_flex_region_pass_and_close_ones_are_reported()
        {
            // Two bends 400000 apart are expected to pass.
            Check(new[] { Bend(1300000, 100000, 1300000, 900000), Bend(1700000, 100000, 1700000, 900000) }, out var valid);
            // The same pair moved to 16000 apart is expected to fail as too close.
            var issues = Check(new[] { Bend(1300000, 100000, 1300000, 900000), Bend(1316000, 100000, 1316000, 900000) }, out var closeValid);

            Assert.True(valid);
            Assert.False(closeValid);
            Assert.Contains(issues, i => i.Message.StartsWith("Bending areas are too close"));
        }

        [Fact]
        public void Flex_regions_of_different_thickness_fail_the_check()
        {
            var issues = Check(new[] { Bend(1300000, 100000, 1300000, 900000) }, out var valid,
                design => design.BoardRegions["Flex2"] = new BoardRegion { Name = "Flex2", IsFlex = true, RegionLayerZTop = 500, Shape = design.BoardRegions["Flex"].Shape });

            Assert.False(valid);
            Assert.Contains(issues, i => i.ObjectType == BoardObjectType.Region && i.LogType == LogEntry.LogType.Material);
        }

        /// <summary>
        /// Builds a flex layer stack whose ZTop answers 0 and whose ZBottom answers the given
        /// thickness. First and Last each answer a layer object.
        /// </summary>
        private static IPCB_LayerStack FlexStack(int thickness) => Fake<IPCB_LayerStack>(new Dictionary<string, Func<object[], object>>
        {
            ["GetState_IsFlex"] = a => true, ["First"] = a => Fake<IPCB_LayerObject>(), ["Last"] = a => Fake<IPCB_LayerObject>(),
            ["Get_ZTop"] = a => 0, ["Get_ZBottom"] = a => thickness,
        });

        [Fact]
        public void A_region_brought_back_from_mcad_gets_the_substack_of_its_thickness()
        {
            // The board's Flex region is on the thin substack; the design's Flex region is 1000 thick.
            IPCB_LayerStack thin = FlexStack(500), thick = FlexStack(1000);
            // The board's region manager returns this same region, which sits on the thin stack,
            // for any name.
            var region = Fake<IPCB_BoardRegion>(new Dictionary<string, Func<object[], object>> { ["GetState_LayerStack"] = a => thin });
            var regions = Fake<IPCB_BoardRegionsManager>(new Dictionary<string, Func<object[], object>> { ["GetProperty_BoardRegionByName"] = a => region });
            var board = Fake<IPCB_Board>(new Dictionary<string, Func<object[], object>> { ["GetState_BoardRegionManager"] = a => regions }, typeof(IPCB_BoardEx));
            var importerType = typeof(IPlatformProjectService).Assembly.GetType("Melnotro.Designer.Mechatronic.Platform.PcbImporter", true);
            // GetUninitializedObject skips the constructor, so the method runs with only the board
            // and error service fields set by reflection below.
            var importer = FormatterServices.GetUninitializedObject(importerType);
            importerType.GetField("board", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(importer, board);
            importerType.GetField("errorHandlingService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(importer, Fake<IErrorHandlingService>());

            // The arguments are the design's Flex region with Z from 0 to 1000, an empty
            // name-to-stack map, the candidate stacks thin and thick, and no split lines.
            var stack = importerType.GetMethod("FindRegionLayerStack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(importer,
                new object[] { Region("Flex", true, false, 0, 1000000), new Dictionary<string, IPCB_LayerStack>(), new List<IPCB_LayerStack> { thin, thick }, new List<SplitLine>() });

            // The expected stack is the one matching the design region's thickness of 1000, not
            // the thin stack the board's region currently sits on.
            Assert.Same(thick, stack);
        }
    }
}
