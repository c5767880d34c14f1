/*
 * Round-trips designs through the designer's export, import and serialization services, composed
 * with MEF from named concrete types around an error service and an ECAD hosting service. One test
 * checks that saving the loaded data set reproduces the exported text. Others export a populated
 * board or multi-board design and check what import rebuilds: layers, components, holes, cutouts,
 * keepouts, vias, tracks and part transforms. A copper-region case inspects one stratum's shapes
 * in the loaded IDX data. Two small tests pin the coordinate-to-string conversion and check that
 * string hashes equal Base64 MD5 of the ASCII bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Melnotro.Designer.Mechatronic;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic
{
    /// <summary>
    /// The design's exchange file (IDX 2.0) and the designer's hashes, through the services the
    /// designer composes.
    /// </summary>
    public class ExchangeTests
    {
        /// <summary>
        /// Returns the container rather than one service, so each test resolves only the exports it
        /// needs. errors is exported as given; three tests pass null and still resolve their
        /// services.
        /// </summary>
        private static CompositionContainer Compose(IErrorHandlingService errors)
        {
            var part = typeof(Melnotro.Designer.Mechatronic.MelnotroMD5).Assembly;
            // GetType with true throws on any name that does not resolve, so a missing part fails
            // here rather than at resolution.
            var container = new CompositionContainer(new TypeCatalog(new[]
            {
                "DesignExportService", "DesignImportService", "Core.Mba.MbaObjectsFactory", "DataSerializationService", "MeasurementUnitsService", "Core.BoardGeometryService", "HashingService",
            }.Select(n => part.GetType("Melnotro.Designer.Mechatronic." + n, true))));
            container.ComposeExportedValue(errors);
            // Only HostApp is answered, with the host reported as ECAD.
            container.ComposeExportedValue(HostObject.Of<IHostingEnvironmentService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_HostApp"] = a => HostingApplicationType.Ecad,
            }));
            return container;
        }

        [Fact]
        public void ExportedDesignLoadsBackAndSavesToTheSameFile()
        {
            // Logger answers an NLog logger named test; no other member of the error service is
            // answered.
            var errors = HostObject.Of<IErrorHandlingService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Logger"] = a => NLog.LogManager.GetLogger("test"),
            });
            var container = Compose(errors);
            // The design holds a single plated circular hole at (1000, 2000) with diameter 300,
            // and nothing else.
            var design = new BoardDesignData(new BoardComponentType[0],
                new[] { new BoardHole { Designator = "H1", OriginalDesignator = "H1", Location = new BoardPoint(1000, 2000), Diameter = 300, HoleType = HoleType.Circular, IsPlated = true } },
                new BoardCutout[0], new BoardArea[0], false, errors);
            // BoardLayers is assigned before export; an empty list is enough here.
            design.BoardLayers = new List<BoardLayer>();

            var exported = new MemoryStream();
            // The export writes to an in-memory stream, so the same bytes can feed both LoadData
            // and the text comparison below.
            container.GetExportedValue<IDesignExportService>().ExportDesign(design, exported);
            var serialization = container.GetExportedValue<IDataSerializationService>();
            // LoadData returns an object; the cast fails unless the exported root is an IDX 2.0
            // EDMDDataSet.
            var loaded = (IdxSchema2.EDMDDataSet)serialization.LoadData(new MemoryStream(exported.ToArray()));
            var saved = new MemoryStream();
            // Saving the loaded set gives the text the final assertion compares with the export.
            serialization.SaveData(loaded, saved);

            var text = Encoding.UTF8.GetString(exported.ToArray());
            Assert.Contains("H1", text);
            Assert.Contains(loaded.Body.Items, i => i is IdxSchema2.EDMDCurveSet2d);
            // This fails if loading drops a field or saving writes one differently from the
            // export.
            Assert.Equal(text, Encoding.UTF8.GetString(saved.ToArray()));
        }

        [Fact]
        public void ImportReadsBackTheDesignTheExportWrote()
        {
            var errors = HostObject.Of<IErrorHandlingService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Logger"] = a => NLog.LogManager.GetLogger("test"),
                ["LogError"] = a => throw (Exception)a[1] ?? new Exception((string)a[0]),
            });
            var container = Compose(errors);
            // One type carries the company id, the local-library flag, a Value property, and a
            // body of height 5000 and standoff 100 over a four-corner outline.
            var type = new BoardComponentType
            {
                Id = "SOIC8", CompanyComponentId = "CC-1", IsFromLocalPcbLibrary = true,
                Properties = new[] { Tuple.Create("Value", "10k") },
                BodyShape = new ComponentBodyShape
                {
                    Height = 5000, StandoffHeight = 100,
                    Shape = new PolylineShape { Points = new[] { new BoardPoint(0, 0), new BoardPoint(4000, 0), new BoardPoint(4000, 2000), new BoardPoint(0, 2000) } },
                },
            };
            // U1 is on the bottom, rotated 90 and locked.
            type.Components.Add(new BoardComponent { Id = "C-U1", Designator = "U1", ComponentType = type, Location = new BoardPoint(10000, 20000), Rotation = 90, Placement = BoardComponentPlacement.Bottom, IsLocked = true });
            // U2 is on the top, rotated 30, at a negative x so that signed coordinates are
            // covered.
            type.Components.Add(new BoardComponent { Id = "C-U2", Designator = "U2", ComponentType = type, Location = new BoardPoint(-5000, 3000), Rotation = 30, Placement = BoardComponentPlacement.Top });
            // The hole's designator H1 differs from its original designator P1, so the import must
            // keep the two apart.
            var design = new BoardDesignData(new[] { type },
                new[] { new BoardHole { Designator = "H1", OriginalDesignator = "P1", UniqueID = "ABC", Location = new BoardPoint(1000, 2000), Diameter = 300, Size = new BoardPoint(300, 300), HoleType = HoleType.Circular, IsPlated = true } },
                new[] { new BoardCutout { Designator = "CUT1", Shape = new CircleShape { Center = new BoardPoint(50000, 50000), Diameter = 8000 } } },
                new[] { new BoardArea { Designator = "K1", UniqueID = "K-UID", Placement = BoardComponentPlacement.Bottom, RestrictsVia = true, Shape = new CircleShape { Center = new BoardPoint(70000, 10000), Diameter = 6000 } } },
                false, errors);
            design.BoardOutline = new ComplexShape { Shapes = new GeometricShape[] { new PolylineShape { Points = new[] { new BoardPoint(0, 0), new BoardPoint(100000, 0), new BoardPoint(100000, 80000), new BoardPoint(0, 80000) } } } };
            design.BoardThickness = 62000;
            // The layer thicknesses 1400 + 59200 + 1400 sum to 62000, the BoardThickness set
            // above.
            design.BoardLayers = new List<BoardLayer>
            {
                new BoardLayer { Name = "Top Layer", LayerType = BoardLayerType.Signal, LayerPosition = BoardLayerPosition.Top, Thickness = 1400 },
                new BoardLayer { Name = "Core", LayerType = BoardLayerType.Dielectric, LayerPosition = BoardLayerPosition.Internal, Thickness = 59200 },
                new BoardLayer { Name = "Bottom Layer", LayerType = BoardLayerType.Signal, LayerPosition = BoardLayerPosition.Bottom, Thickness = 1400 },
            };
            // The GND track ends at (9000, 5000), where the via below sits.
            design.Tracks = new[] { new BoardTrack { LayerName = "Top Layer", NetName = "GND", Width = 1000, Points = new[] { new BoardPoint(1000, 1000), new BoardPoint(9000, 1000), new BoardPoint(9000, 5000) } } };
            design.Vias = new[] { new BoardVia { Location = new BoardPoint(9000, 5000), CopperDiameter = 2000, HoleDiameter = 1000, StartLayerName = "Top Layer", EndLayerName = "Bottom Layer" } };
            design.LayersExportMode = LayersExportMode.AllLayers;
            design.DesignFileName = "Board.PcbDoc";
            design.BoardOrigin = new BoardPoint(100, 200);

            var exported = new MemoryStream();
            container.GetExportedValue<IDesignExportService>().ExportDesign(design, exported);
            // The import reads a fresh stream over the exported bytes, with a new
            // DataImportContext and null as the third argument.
            var read = container.GetExportedValue<IDesignImportService>().ImportDesign(new MemoryStream(exported.ToArray()), new DataImportContext(), null);

            // The design comes back in Coord units, so the numbers below compare directly with
            // those written.
            Assert.Equal(BoardUnitType.Coord, read.Unit);
            Assert.Equal("Board.PcbDoc", read.DesignFileName);
            Assert.Equal(new BoardPoint(100, 200), read.BoardOrigin);
            Assert.Equal(62000, read.BoardThickness);
            Assert.Equal(new[] { "Top Layer", "Core", "Bottom Layer" }, read.BoardLayers.Select(l => l.Name));
            Assert.Equal(new[] { 1400, 59200, 1400 }, read.BoardLayers.Select(l => l.Thickness));
            // The outline returns as exactly one polyline with the same points in the same order.
            Assert.Equal(((PolylineShape)design.BoardOutline.Shapes[0]).Points, ((PolylineShape)read.BoardOutline.Shapes.Single()).Points);

            var readType = read.GetComponentTypeById("SOIC8");
            Assert.Equal("CC-1", readType.CompanyComponentId);
            Assert.True(readType.IsFromLocalPcbLibrary);
            Assert.Equal("10k", readType.Properties.Single().Item2);
            Assert.Equal((5000, 100), (readType.BodyShape.Height, readType.BodyShape.StandoffHeight));
            Assert.Equal(4, ((PolylineShape)readType.BodyShape.Shape).Points.Length);
            var u1 = read.GetComponentById("C-U1");
            Assert.Equal(("U1", BoardComponentPlacement.Bottom, new BoardPoint(10000, 20000), true), (u1.Designator, u1.Placement, u1.Location, u1.IsLocked));
            // Rotation is compared as a floating value to 6 decimal places.
            Assert.Equal(90, u1.Rotation, 6);
            var u2 = read.GetComponentById("C-U2");
            Assert.Equal((BoardComponentPlacement.Top, new BoardPoint(-5000, 3000)), (u2.Placement, u2.Location));
            Assert.Equal(30, u2.Rotation, 6);

            var hole = read.Holes.Single();
            // Designator, original designator and UniqueID all come back as separate values.
            Assert.Equal(("H1", "P1", "ABC", 300, true, new BoardPoint(1000, 2000)), (hole.Designator, hole.OriginalDesignator, hole.UniqueID, hole.Diameter, hole.IsPlated, hole.Location));
            var cutout = (CircleShape)read.Cutouts.Single().Shape;
            Assert.Equal((new BoardPoint(50000, 50000), 8000), (cutout.Center, cutout.Diameter));
            var keepout = read.BoardAreas.Single();
            // RestrictsTrack was never set on the keepout and reads back false.
            Assert.Equal(("K1", "K-UID", BoardComponentPlacement.Bottom, true, false), (keepout.Designator, keepout.UniqueID, keepout.Placement, keepout.RestrictsVia, keepout.RestrictsTrack));
            var via = read.Vias.Single();
            // Of the via's two layer names, only the end layer is checked.
            Assert.Equal((new BoardPoint(9000, 5000), 2000, 1000, "Bottom Layer"), (via.Location, via.CopperDiameter, via.HoleDiameter, via.EndLayerName));
            var track = read.Tracks.Single();
            Assert.Equal(("Top Layer", "GND", 1000), (track.LayerName, track.NetName, track.Width));
            Assert.Equal(design.Tracks[0].Points, track.Points);
        }

        [Fact]
        public void ASignalLayerWithCopperRegionsIsNotFilledWithTheOutline()
        {
            var errors = HostObject.Of<IErrorHandlingService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Logger"] = a => NLog.LogManager.GetLogger("test"),
            });
            var container = Compose(errors);
            var square = new PolylineShape { Points = new[] { new BoardPoint(0, 0), new BoardPoint(100000, 0), new BoardPoint(100000, 80000), new BoardPoint(0, 80000) } };
            var design = new BoardDesignData(new BoardComponentType[0], new BoardHole[0], new BoardCutout[0], new BoardArea[0], false, errors);
            design.BoardOutline = new ComplexShape { Shapes = new GeometricShape[] { square } };
            design.BoardThickness = 62000;
            design.BoardLayers = new List<BoardLayer>
            {
                new BoardLayer { Name = "Top Layer", LayerType = BoardLayerType.Signal, LayerPosition = BoardLayerPosition.Top, Thickness = 1400 },
                new BoardLayer { Name = "Core", LayerType = BoardLayerType.Dielectric, LayerPosition = BoardLayerPosition.Internal, Thickness = 60600 },
            };
            // The copper region on Top Layer uses the same square as the outline.
            design.CopperRegions = new List<BoardCopperRegion> { new BoardCopperRegion("Top Layer", square) };
            design.LayersExportMode = LayersExportMode.AllLayers;

            var exported = new MemoryStream();
            container.GetExportedValue<IDesignExportService>().ExportDesign(design, exported);
            var loaded = (IdxSchema2.EDMDDataSet)container.GetExportedValue<IDataSerializationService>().LoadData(new MemoryStream(exported.ToArray()));

            // Top Layer must carry exactly one shape element, the copper region alone, with no
            // second element added from the outline.
            Assert.Single(loaded.Body.Items.OfType<IdxSchema2.EDMDStratum>().Single(s => s.Name == "Top Layer").ShapeElement);
        }

        [Fact]
        public void ImportReadsBackTheMultiboardAssemblyTheExportWrote()
        {
            // A null error service is enough for the multi-board path.
            var container = Compose(null);
            var factory = container.GetExportedValue<IMbaObjectsFactory>();
            var design = factory.CreateEmptyDesign();
            design.Unit = BoardUnitType.Metric;
            var body = factory.CreateBodyPart();
            body.Name = "Enclosure";
            body.UID = "B1";
            body.Title = "Case";
            body.ModelData = new Board3dBodyModelData { ModelFileHash = "hash", ModelDisplayName = "case.step", ModelFileExtension = ".step", ModelIdOnServer = "M1", IsEcadProvidesRaw3dModel = true };
            // Each part gets its transform from MathUtilities.GetTransformationMatrix. The loop at
            // the end compares all 16 entries.
            body.Transform = MathUtilities.GetTransformationMatrix(0, 0, 90, 10, 20, 5);
            var pcb = factory.CreatePcbPart();
            pcb.Name = "Main";
            pcb.Designator = "PCB1";
            pcb.Title = "Main board";
            pcb.ManagedProjectGuid = "P-GUID";
            pcb.ProjectRevisionGuid = "R-GUID";
            pcb.Transform = MathUtilities.GetTransformationMatrix(0, 0, 0, -3, 4, 0);
            design.Children.Add(body);
            design.Children.Add(pcb);

            var exported = new MemoryStream();
            container.GetExportedValue<IDesignExportService>().ExportMBADesign(design, exported);
            var read = container.GetExportedValue<IDesignImportService>().ImportMBADesign(new MemoryStream(exported.ToArray()), new DataImportContext());

            Assert.Equal(BoardUnitType.Metric, read.Unit);
            // The children keep their order, body first and then PCB. IsAssignableFrom checks the
            // type and returns the cast value.
            var readBody = Assert.IsAssignableFrom<IMbaPartBody>(read.Children[0]);
            Assert.Equal(("Enclosure", "B1", "Case"), (readBody.Name, readBody.UID, readBody.Title));
            Assert.Equal(("hash", "case.step", "M1", true), (readBody.ModelData.ModelFileHash, readBody.ModelData.ModelDisplayName, readBody.ModelData.ModelIdOnServer, readBody.ModelData.IsEcadProvidesRaw3dModel));
            var readPcb = Assert.IsAssignableFrom<IMbaPartPcb>(read.Children[1]);
            Assert.Equal(("Main", "PCB1", "P-GUID", "R-GUID"), (readPcb.Name, readPcb.Designator, readPcb.ManagedProjectGuid, readPcb.ProjectRevisionGuid));
            // Both 4x4 matrices are compared entry by entry to 9 decimal places, so any lost
            // rotation or translation term fails.
            for (var column = 0; column < 4; column++)
                for (var row = 0; row < 4; row++)
                {
                    Assert.Equal(body.Transform[column, row], readBody.Transform[column, row], 9);
                    Assert.Equal(pcb.Transform[column, row], readPcb.Transform[column, row], 9);
                }
        }

        [Fact]
        public void CoordinatesAreWrittenInTheUnitAskedFor()
        {
            var units = Compose(null).GetExportedValue<IMeasurementUnitsService>();
            // 1000000 coords read as 100mil and as 2.54mm, so one mil is 10000 coords and the two
            // strings agree.
            Assert.Equal("100mil", units.CoordUnitToString(BoardUnitType.Imperial, 1000000));
            Assert.Equal("2.54mm", units.CoordUnitToString(BoardUnitType.Metric, 1000000));
        }

        [Fact]
        public void HashesAreMd5InBase64()
        {
            var hashing = Compose(null).GetExportedValue<IHashingService>();
            // An MD5 block of 64 bytes holds at most 55 message bytes, because padding adds one
            // byte plus an 8-byte length. So 55 fits in one block, 56 and 64 need two, 0 is the
            // empty input and 1000 spans many blocks.
            foreach (var length in new[] { 0, 55, 56, 64, 1000 })
            {
                var text = new string('a', length);
                Assert.Equal(Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(text))), hashing.CalculateStringHash(text));
            }
        }
    }
}
