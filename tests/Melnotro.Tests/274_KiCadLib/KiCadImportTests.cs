/*
 * Runs the host's importer on KiCad files written into a temporary folder and checks the documents
 * it saves in the Imported project folder. Each test writes a source file, copies the importer
 * plugin beside it and runs the host, then reads the saved library or sheet as text and looks for
 * primitives with converted coordinates. Lengths in millimetres or mils become units of 10,000 per
 * mil, and y on a sheet is turned to grow upwards from the bottom of the A4 page. The cases are a
 * symbol library, two schematics, an old-format schematic with its cache library, a board, and a
 * truncated library.
 */
using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.KiCadLib
{
    /// <summary>
    /// Part 274 on the host stand-in: the importer's entry, created by name, hands out the KiCad
    /// importer, which imports a symbol library or a schematic into a project folder
    /// "Imported <name>" beside it.
    /// </summary>
    public class KiCadImportTests : IDisposable
    {
        /// <summary>
        /// A per-instance folder, created by the constructor and deleted by Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "kicad-" + Guid.NewGuid().ToString("N"));

        // A resistor: its body (unit 0) and two pins (unit 1), each 1.27 mm long, pointing into the
        // body from their connection ends at y = +-3.81 mm.
        private const string Resistor =
            "(symbol \"R\" (pin_numbers hide) (in_bom yes) (on_board yes)\n" +
            " (property \"Reference\" \"R\" (id 0) (at 2.032 0 90) (effects (font (size 1.27 1.27))))\n" +
            " (property \"Value\" \"R\" (id 1) (at 0 0 90) (effects (font (size 1.27 1.27))))\n" +
            " (property \"Tolerance\" \"1%\" (id 4) (at 0 0 0) (effects (font (size 1.27 1.27)) hide))\n" +
            " (property \"ki_description\" \"Resistor\" (id 5) (at 0 0 0) (effects (font (size 1.27 1.27)) hide))\n" +
            " (symbol \"R_0_1\" (rectangle (start -1.016 -2.54) (end 1.016 2.54) (stroke (width 0.254)) (fill (type none))))\n" +
            " (symbol \"R_1_1\"\n" +
            "  (pin passive line (at 0 3.81 270) (length 1.27) (name \"~\" (effects (font (size 1.27 1.27)))) (number \"1\" (effects (font (size 1.27 1.27)))))\n" +
            "  (pin passive line (at 0 -3.81 90) (length 1.27) (name \"~\" (effects (font (size 1.27 1.27)))) (number \"2\" (effects (font (size 1.27 1.27)))))))\n";

        /// <summary>
        /// The folder exists before any test writes into it, so Dispose deletes it without
        /// checking.
        /// </summary>
        public KiCadImportTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Copies the importer into the same folder and runs the host with the entry's type name
        /// and an Import= argument holding the file's full path.
        /// </summary>
        private (int Code, string Output) Import(string file)
        {
            string importer = HostRun.CopyPlugin("KiCadLib.dll", dir);
            return HostRun.Run("--importer", "SDKImporter.KiCad.ImporterEntry", importer, "Import=" + Path.Combine(dir, file));
        }

        [Fact]
        public void A_symbol_library_becomes_a_schematic_library_of_the_project()
        {
            File.WriteAllText(Path.Combine(dir, "passives.kicad_sym"),
                "(kicad_symbol_lib (version 20211014) (generator kicad_symbol_editor)\n" + Resistor + ")\n");

            var (code, output) = Import("passives.kicad_sym");

            // The output is passed as the message, so a failing import shows the host's log.
            Assert.True(code == 0, output);
            string project = Path.Combine(dir, "Imported passives");
            // The project is named after the source file and saved in a folder named Imported plus
            // that name, beside the file.
            Assert.Contains("Host: saved project " + Path.Combine(project, "passives.PrjPcb") + " (2 documents)", output);
            string library = File.ReadAllText(Path.Combine(project, "passives.SchLib"));
            // DesignItemId and SymbolReference take the symbol name R, and ComponentDescription
            // takes the ki_description text.
            Assert.StartsWith("eSchComponent ComponentDescription=Resistor DesignItemId=R DisplayModeCount_Check=1 PartCountNoPart0=1 SymbolReference=R", library);
            // The designator is the Reference value R followed by a question mark.
            Assert.Contains("eDesignator Text=R?", library);
            // The body, drawn in every unit, is part 0; 1.016 mm being 40 mil.
            Assert.Contains("eRectangle Corner=400000,1000000 IsSolid=False LineWidth=eSmall Location=-400000,-1000000 OwnerPartDisplayMode=0 OwnerPartId=0", library);
            // A pin stands at its body end (150 mil less its 50 mil) and points out to its connection.
            Assert.Contains("ePin Designator=1 Electrical=eElectricPassive IsHidden=False Location=0,1000000 Name= Orientation=eRotate90AntiClockwise OwnerPartDisplayMode=0 OwnerPartId=1 PinLength=500000 ShowDesignator=False", library);
            // At 10,000 units per mil, the 100 mil body end is 1000000 and the 50 mil pin length
            // is 500000. Pin 2 sits below the body and turns the other way, eRotate270.
            Assert.Contains("ePin Designator=2 Electrical=eElectricPassive IsHidden=False Location=0,-1000000 Name= Orientation=eRotate270", library);
            // Tolerance, hidden in the source, stays a hidden parameter. The ki_description
            // property gives the component description and is not written as a parameter.
            Assert.Contains("eParameter IsHidden=True Name=Tolerance ShowName=False Text=1%", library);
            Assert.DoesNotContain("ki_description", library);
        }

        [Fact]
        public void A_schematic_places_its_symbols_on_a_sheet_whose_y_grows_upwards()
        {
            // The library symbol is renamed Device:R so that it matches the placed symbol's
            // lib_id.
            File.WriteAllText(Path.Combine(dir, "divider.kicad_sch"),
                "(kicad_sch (version 20211123) (generator eeschema) (paper \"A4\")\n" +
                " (lib_symbols\n" + Resistor.Replace("(symbol \"R\"", "(symbol \"Device:R\"") + ")\n" +
                " (junction (at 100.33 50.8) (diameter 0))\n" +
                " (wire (pts (xy 100.33 50.8) (xy 127 50.8)) (stroke (width 0)) (uuid 1))\n" +
                " (label \"VOUT\" (at 110 50.8 0) (effects (font (size 1.27 1.27))) (uuid 2))\n" +
                " (symbol (lib_id \"Device:R\") (at 100.33 54.61 90) (unit 1) (uuid 3)\n" +
                "  (property \"Reference\" \"R1\" (id 0) (at 0 0 0))\n" +
                "  (property \"Value\" \"10k\" (id 1) (at 0 0 0))))\n");

            var (code, output) = Import("divider.kicad_sch");

            Assert.True(code == 0, output);
            string sheet = File.ReadAllText(Path.Combine(dir, "Imported divider", "divider.SchDoc"));
            // 50.8 mm down an A4 sheet (210 mm high) is 159.2 mm, 6267.7 mil, up from its bottom.
            Assert.Contains("eJunction Location=39500000,62677165", sheet);
            // The wire runs from 100.33 mm (3950 mil) to 127 mm (5000 mil) at the same turned y as
            // the junction.
            Assert.Contains("eWire Vertex1=39500000,62677165 Vertex2=50000000,62677165 VerticesCount=2", sheet);
            Assert.Contains("eNetLabel Location=43310000,62677165 Orientation=eRotate0 Text=VOUT", sheet);
            // 54.61 mm down is 155.39 mm, or 6117.7165 mil, up from the bottom, which gives
            // 61177165. The angle 90 becomes eRotate90AntiClockwise, and DesignItemId drops the
            // Device: prefix.
            Assert.Contains("eSchComponent ComponentDescription=Resistor CurrentPartID=1 DesignItemId=R Location=39500000,61177165 Orientation=eRotate90AntiClockwise SymbolReference=R", sheet);
            Assert.Contains("eDesignator Text=R1", sheet);
            // The Value property becomes the Comment parameter.
            Assert.Contains("eParameter Name=Comment Text=10k", sheet);
            // Turned a quarter anticlockwise, pin 1 stands left of the symbol's origin and points left.
            Assert.Contains("ePin Designator=1 Electrical=eElectricPassive IsHidden=False Location=38500000,61177165 Name= Orientation=eRotate180", sheet);
        }

        [Fact]
        public void A_symbol_annotated_in_its_one_instance_path_takes_its_reference_from_it()
        {
            File.WriteAllText(Path.Combine(dir, "flat.kicad_sch"),
                "(kicad_sch (version 20230121) (generator eeschema) (paper \"A4\")\n" +
                " (lib_symbols\n" + Resistor.Replace("(symbol \"R\"", "(symbol \"Device:R\"") + ")\n" +
                " (symbol (lib_id \"Device:R\") (at 100.33 54.61 90) (unit 1) (uuid 3)\n" +
                "  (property \"Reference\" \"R?\" (id 0) (at 0 0 0))\n" +
                "  (property \"Value\" \"10k\" (id 1) (at 0 0 0))\n" +
                "  (instances (project \"flat\" (path \"/5f000001\" (reference \"R7\") (unit 1))))))\n");

            var (code, output) = Import("flat.kicad_sch");

            Assert.True(code == 0, output);
            // The instance path's R7 replaces the R? held in the symbol's own Reference property.
            Assert.Contains("eDesignator Text=R7", File.ReadAllText(Path.Combine(dir, "Imported flat", "flat.SchDoc")));
        }

        [Fact]
        public void A_KiCad_5_schematic_takes_its_symbols_from_its_cache_library()
        {
            // Coordinates in this format are already in mils. P 5000 3500 places R1, and the wire
            // joins 4850,3500 to 4500,3500, with a junction at its far end.
            File.WriteAllText(Path.Combine(dir, "old.sch"), string.Join("\n",
                "EESchema Schematic File Version 4", "$Descr A4 11693 8268", "Sheet 1 1", "Title \"Divider\"", "$EndDescr",
                "$Comp", "L Device:R R1", "U 1 1 5F000001", "P 5000 3500",
                "F 0 \"R1\" H 5070 3546 50  0000 L CNN", "F 1 \"10k\" H 5070 3455 50  0000 L CNN",
                "\t1    5000 3500", "\t0    1    1    0", "$EndComp",
                "Wire Wire Line", "\t4850 3500 4500 3500", "Connection ~ 4500 3500", "$EndSCHEMATC"));
            // The library is named after the schematic with -cache.lib. Its pins 1 and 2 stand 150
            // mil above and below the origin and are 50 mil long.
            File.WriteAllText(Path.Combine(dir, "old-cache.lib"), string.Join("\n",
                "EESchema-LIBRARY Version 2.4", "#encoding utf-8", "DEF Device_R R 0 0 N Y 1 F N",
                "F0 \"R\" 80 0 50 V V C CNN", "F1 \"Device_R\" 0 0 50 V V C CNN", "DRAW",
                "S -40 -100 40 100 0 1 10 N", "X ~ 1 0 150 50 D 50 50 1 1 P", "X ~ 2 0 -150 50 U 50 50 1 1 P",
                "ENDDRAW", "ENDDEF", "#End Library"));

            var (code, output) = Import("old.sch");

            Assert.True(code == 0, output);
            string project = Path.Combine(dir, "Imported old");
            Assert.Contains("Host: saved project " + Path.Combine(project, "old.PrjPcb") + " (4 documents)", output);
            string sheet = File.ReadAllText(Path.Combine(project, "old.SchDoc"));
            // The matrix 0 1 1 0 turns the symbol three quarters; 3500 mil down the A4 sheet's 8267.7.
            Assert.Contains("eSchComponent ComponentDescription= CurrentPartID=1 DesignItemId=Device_R Location=50000000,47677165 Orientation=eRotate270", sheet);
            // Pin 2 ends (50 mil out from 4900) where the wire starts.
            Assert.Contains("ePin Designator=2 Electrical=eElectricPassive IsHidden=False Location=49000000,47677165 Name= Orientation=eRotate180", sheet);
            Assert.Contains("eDesignator Text=R1", sheet);
            Assert.Contains("eParameter Name=Comment Text=10k", sheet);
            // 4850 mil is 48500000 and 4500 mil is 45000000. The y equals the component's, since
            // the wire lies on its row.
            Assert.Contains("eWire Vertex1=48500000,47677165 Vertex2=45000000,47677165 VerticesCount=2", sheet);
            Assert.Contains("eJunction Location=45000000,47677165", sheet);
            // The cache library is saved as well, its component named by the DEF name Device_R
            // with an empty description.
            Assert.Contains("eSchComponent ComponentDescription= DesignItemId=Device_R", File.ReadAllText(Path.Combine(project, "old-cache.SchLib")));
        }

        [Fact]
        public void A_board_named_by_a_relative_path_is_translated_onto_a_board_of_the_PCB_editor()
        {
            // A 50 x 30 mm board cut along its edge, a track and a via of net GND.
            string board = Path.Combine(dir, "board.kicad_pcb");
            File.WriteAllText(board,
                "(kicad_pcb (version 20211014) (generator pcbnew)\n" +
                " (layers (0 \"F.Cu\" signal) (31 \"B.Cu\" signal) (44 \"Edge.Cuts\" user))\n" +
                " (net 0 \"\") (net 1 \"GND\")\n" +
                " (gr_rect (start 0 0) (end 50 30) (layer \"Edge.Cuts\") (width 0.1))\n" +
                " (segment (start 10 10) (end 40 10) (width 0.25) (layer \"F.Cu\") (net 1))\n" +
                " (via (at 40 10) (size 0.8) (drill 0.4) (layers \"F.Cu\" \"B.Cu\") (net 1)))\n");
            string importer = HostRun.CopyPlugin("KiCadLib.dll", dir);
            // The trailing slash makes MakeRelativeUri treat the current directory as a folder.
            // UnescapeDataString undoes the URI escaping, so the importer receives a plain
            // relative path.
            string relative = Uri.UnescapeDataString(new Uri(Environment.CurrentDirectory + "/").MakeRelativeUri(new Uri(board)).ToString());

            var (code, output) = HostRun.Run("--importer", "SDKImporter.KiCad.ImporterEntry", importer, "Import=" + relative);

            Assert.True(code == 0, output);
            // The host reports the board by its full path, which shows the relative name was
            // resolved.
            Assert.Contains("Host: imported " + board, output);
            // y turned up within the board: 10 mm below its top edge is 787.4 mil up from its bottom.
            Assert.Contains("Host:   outline 0,1181.1 0,0 1968.5,0 1968.5,1181.1", output);
            // Millimetres become mils: 10 mm and 40 mm are 393.7 and 1574.8, and the 0.25 mm width
            // is 9.84.
            Assert.Contains("Host:   track 393.7,787.4 1574.8,787.4 width 9.84 on F.Cu net GND", output);
            // The 0.4 mm drill is 15.75 mil.
            Assert.Contains("Host:   via 1574.8,787.4 hole 15.75 net GND", output);
        }

        [Fact]
        public void A_library_cut_short_imports_no_document()
        {
            // Only the first 200 characters of the symbol are kept, so its parentheses never
            // close.
            File.WriteAllText(Path.Combine(dir, "cut.kicad_sym"),
                "(kicad_symbol_lib (version 20211014) (generator kicad_symbol_editor)\n" + Resistor.Substring(0, 200));

            var (code, output) = Import("cut.kicad_sym");

            Assert.True(code == 0, output);
            // The import still ends with code 0 and saves the project, but with no documents in
            // it.
            Assert.Contains("Host: saved project " + Path.Combine(dir, "Imported cut", "cut.PrjPcb") + " (0 documents)", output);
            Assert.False(File.Exists(Path.Combine(dir, "Imported cut", "cut.SchLib")));
        }
    }
}
