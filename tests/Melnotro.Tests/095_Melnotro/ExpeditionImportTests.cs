using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Melnotro.Importer.Expedition.Ces;
using MELibUtils = Melnotro.Importers.Expedition.MELibUtils;
using MEPadstack = Melnotro.Importers.Expedition.MEPadstack;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.ImportersExpedition
{
    /// <summary>
    /// Part 095 on the host stand-in: the importer factory, created by name, hands out the library
    /// importer for a central library (.lmc), which reads it and imports its cell partitions.
    /// </summary>
    public class ExpeditionImportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "expedition-" + Guid.NewGuid().ToString("N"));

        public ExpeditionImportTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        // The database's file: a 10-byte header, its offset table (one section) and the section of
        // names, string data holding no items, then its end tag.
        private static byte[] CentralLibrary(bool truncated)
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write(new byte[10]);
            w.Write((short)4);
            w.Write(16);
            w.Write((short)0x1001);
            if (!truncated)
            {
                w.Write((short)0);
                w.Write(new[] { 0, 0, 0, 0x211, 0, 0x2001 }.SelectMany(BitConverter.GetBytes).ToArray());
            }
            return stream.ToArray();
        }

        private (int Code, string Output) Import(params string[] files)
        {
            string importer = HostRun.CopyPlugin("Melnotro.Importers.Expedition.dll", dir);
            var args = new System.Collections.Generic.List<string> { "--importer", "Melnotro.Importers.Expedition.ExpeditionFactory", importer };
            foreach (var file in files)
                args.Add("Import=" + Path.Combine(dir, file));
            return HostRun.Run(args.ToArray());
        }

        [Fact]
        public void A_central_library_is_read_and_its_user_layers_go_to_mechanical_layers_while_a_truncated_one_fails()
        {
            File.WriteAllBytes(Path.Combine(dir, "central.lmc"), CentralLibrary(false));
            File.WriteAllBytes(Path.Combine(dir, "broken.lmc"), CentralLibrary(true));

            var (code, output) = Import("central.lmc", "broken.lmc");

            Assert.Contains("Host: log   Expedition layer \"Top Assembly\" is assigned to Melnotro Designer layer Mechanical1.", output);
            Assert.Contains("Host: log   Expedition user layer \"Bottom 3D Body\" is assigned to Melnotro Designer layer Mechanical12.", output);
            // No cell partition is listed, so no PCB library is written.
            Assert.Contains("Host: imported " + Path.Combine(dir, "central.lmc") + " (0 files)", output);
            Assert.True(Directory.Exists(Path.Combine(dir, "Imported central")));
            // The reader reports a file it cannot read in a message box, which Mono cannot load.
            Assert.Equal(3, code);
            Assert.Contains("Host: import of " + Path.Combine(dir, "broken.lmc") + " failed", output);
        }

        [Fact]
        public void Pads_become_board_shapes_as_the_padstack_log_tells()
        {
            var chamfered = new MEPadstack.TMELayerPad { Shape = MELibUtils.TMEPadShape.eMEPadShapeChamferRect, Dimension0 = 254000, Dimension1 = 127000, Dimension2 = 25400 };
            var square = new MEPadstack.TMELayerPad { Shape = MELibUtils.TMEPadShape.eMEPadShapeSquare, Dimension0 = 50800 };
            var thermal = new MEPadstack.TMELayerPad { Shape = MELibUtils.TMEPadShape.eMEPadShapeRoundTherm4Web, Dimension0 = 254000 };
            RT_PCB.TShape shape = default;
            int x = 0, y = 0, radius = 0;
            RT_PCB.TShapeSubKind kind = default;

            chamfered.GetADPadShapeParams(ref shape, ref x, ref y, ref radius, ref kind);
            Assert.Equal((RT_PCB.TShape.eRoundedRectangular, 100000, 50000, 10000), (shape, x, y, radius));
            square.GetADPadShapeParams(ref shape, ref x, ref y, ref radius, ref kind);
            Assert.Equal((RT_PCB.TShape.eRectangular, 20000, 20000, 0), (shape, x, y, radius));
            thermal.GetADPadShapeParams(ref shape, ref x, ref y, ref radius, ref kind);
            Assert.Equal(RT_PCB.TShape.eNoShape, shape);
        }

        [Fact]
        public void A_flipped_surface_mount_pad_draws_its_top_finger_on_the_bottom_layer()
        {
            // The PCB editor's object factory, as the host stand-in's PCB server holds it, and a contour maker
            // that keeps no arc resolution.
            var contourMaker = Host.HostObject.Of<RT_PCB.IPCB_ContourMaker>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ArcResolution"] = a => 0,
                ["SetState_ArcResolution"] = a => null,
            });
            var pcb = Host.HostObject.Of<RT_PCB.IPCB_ServerInterface>(new Dictionary<string, Func<object[], object>>
            {
                ["PCBObjectFactory"] = a => Host.Pcb.HostPcbServer.NewObject((RT_PCB.TObjectId)a[0]),
                ["PCBContourMaker"] = a => contourMaker,
            }, typeof(RT_ClientServerInterface.IServerModule));
            DXP.GlobalVars.Client = Host.HostObject.Of<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>> { ["GetServerModuleByName"] = a => pcb });
            try
            {
                var padstack = new MEPadstack.TMEPadstack { PsType = MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad };
                padstack.AddTechnology("(Default)");
                padstack.SetCurrentTechnology("(Default)");
                padstack.PadTopLayer = new MEPadstack.TMELayerPad { Shape = MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger, Dimension0 = 254000, Dimension1 = 508000 };
                var pin = new Melnotro.Importers.Expedition.MEPin.TMEPin { Padstack = padstack, IsFlipped = true };

                var finger = Assert.Single(pin.TranslateCustomShapesToPrims(2));

                Assert.Equal(RT_PCB.TV6_Layer.eBottomLayer, finger.GetState_Layer());
            }
            finally
            {
                DXP.GlobalVars.Client = null;
                typeof(global::PCB.GlobalVars).GetField("pcbServer", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        [Fact]
        public void A_double_array_item_reads_each_double_after_the_count()
        {
            var item = new Melnotro.Importers.Expedition.MEReader.TDataItem
            {
                FData = BitConverter.GetBytes(2).Concat(BitConverter.GetBytes(1.5)).Concat(BitConverter.GetBytes(2.5)).ToArray()
            };

            item.AsDoubleArray(out double[] values);

            Assert.Equal(new[] { 1.5, 2.5 }, values);
        }

        [Fact]
        public void Constraint_properties_keep_their_last_line_and_a_list_after_a_repeat()
        {
            T Read<T>(T property, string text) where T : MDx_Reader.TMDx_BaseProperty
            {
                property.Read(new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text))));
                return property;
            }

            // The file's last property, no Flags line: both names are kept.
            var names = Read(new MDx_Reader.TMDx_BaseProperty("Names", ""), "A\nB\n");
            Assert.Equal((2, "B"), (names.StringsCount, names.Strings[1]));
            // A one-value list (5), repeated (1 gives two copies), then a two-value list (7, 8).
            var lists = Read(new MDx_Reader.TMDx_ArrayListProperty("Lists", ""), "1\n5\nRepeat\n1\n2\n7\n8\nProp name: Next\n");
            Assert.Equal(4, lists.Count);
            Assert.Equal((2, 7, 8), (lists.Data[3].COunt, lists.Data[3].Data[0], lists.Data[3].Data[1]));
            // A range with ".." keeps its lower bound.
            Assert.Equal("D[7..1]", ImporterUtils_Mentor_DX.MakeCaption("D[1..7]", false));
        }

        [Fact]
        public void A_constraint_database_that_cannot_be_read_leaves_no_constraint_file()
        {
            string database = Path.Combine(dir, "design.cdb"), constraints = Path.Combine(dir, "design.xml");
            File.WriteAllBytes(database, new byte[4]);
            File.WriteAllText(constraints, "<old/>");

            MDX_Translator.ExtractFileIntoXML(database, constraints, "Top", null, null);

            Assert.False(File.Exists(constraints));
        }
    }
}
