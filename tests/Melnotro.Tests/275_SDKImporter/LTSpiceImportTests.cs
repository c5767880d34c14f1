/*
 * Runs the schematic importer plug-in through the host from start to finish. Each test writes .asc
 * sheets into a new temporary folder beside the shared res.asy symbol, calls Import, and checks
 * the exit code, the host's output and the text of the files written into the "Imported <name>"
 * folder. Import copies the plug-in into that folder and passes one Import= argument per file, so
 * several files can go through one run. Sheet coordinates in the asserts scale by 80000 per unit.
 */
using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.SDKImporterLTSpice
{
    /// <summary>
    /// Part 275 on the host stand-in: the importer's entry, created by name, hands out the LTSpice
    /// importer, which imports a schematic (.asc) with the symbols (.asy) beside it into a project
    /// folder "Imported <name>" beside it: one schematic document, one library, their logs.
    /// </summary>
    public class LTSpiceImportTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, because xUnit builds the class anew for every
        /// test, so tests never see each other's files; the "N" format gives the Guid as 32 hex
        /// digits without hyphens.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ltspice-" + Guid.NewGuid().ToString("N"));

        public LTSpiceImportTests()
        {
            Directory.CreateDirectory(dir);
            // Every test places "res" symbols, and the importer looks for a .asy of that name
            // beside the sheet, so the resistor symbol is written before any test runs; its pins A
            // and B carry SpiceOrder 1 and 2.
            File.WriteAllText(Path.Combine(dir, "res.asy"), string.Join("\n",
                "Version 4", "SymbolType CELL", "RECTANGLE Normal 0 24 32 88", "WINDOW 0 36 40 Left 2", "WINDOW 3 36 76 Left 2",
                "SYMATTR Value R", "SYMATTR Prefix R", "PIN 16 16 NONE 0", "PINATTR PinName A", "PINATTR SpiceOrder 1",
                "PIN 16 96 NONE 0", "PINATTR PinName B", "PINATTR SpiceOrder 2"));
        }

        /// <summary>
        /// The recursive delete removes the sheets, the copied plug-in and any imported project
        /// folder.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Returns the host's exit code and its captured output; the tests search that output for
        /// log lines, and the assertions show it when they fail.
        /// </summary>
        private (int Code, string Output) Import(params string[] files)
        {
            string importer = HostRun.CopyPlugin("SDKImporter.LTSpice.dll", dir);
            // Three fixed arguments come first: the switch, the full name of the entry type that
            // creates the importer, and the path of the copied plug-in. File arguments start at
            // index 3, so two files need five slots.
            var args = new string[files.Length + 3];
            args[0] = "--importer";
            args[1] = "SDKImporter.LTSpice.ImporterEntry";
            args[2] = importer;
            for (int i = 0; i < files.Length; i++)
                args[i + 3] = "Import=" + Path.Combine(dir, files[i]);
            return HostRun.Run(args);
        }

        [Fact]
        public void A_schematic_becomes_a_document_of_its_project_with_its_symbols_in_the_library()
        {
            File.WriteAllText(Path.Combine(dir, "rc.asc"), string.Join("\n",
                "Version 4", "SHEET 1 880 680", "WIRE 128 96 32 96", "FLAG 128 192 0",
                "SYMBOL res 112 80 R0", "SYMATTR InstName R1", "SYMATTR Value 10k"));

            var (code, output) = Import("rc.asc");

            // Passing the output as the message shows the host's log when the import fails.
            Assert.True(code == 0, output);
            string project = Path.Combine(dir, "Imported rc");
            Assert.Contains("Host: saved project " + Path.Combine(project, "rc.PrjPcb") + " (4 documents)", output);
            // The wire runs from 128,96 to 32,96, and its leftmost end 32 becomes x 0. So 128
            // gives (128 − 32) × 80000 = 7680000, and y 96 gives −96 × 80000 = −7680000.
            string sheet = File.ReadAllText(Path.Combine(project, "rc.SchDoc"));
            // The sheet's leftmost wire end moves to x 0; y runs up from the sheet's top.
            Assert.Contains("eWire LineWidth=eSmall OwnerPartId=1 Vertex1=7680000,-7680000 Vertex2=0,-7680000", sheet);
            // The ground flag at 128,192 shifts the same way: (128 − 32) × 80000 = 7680000 and
            // −192 × 80000 = −15360000.
            Assert.Contains("ePowerObject FontId=1 Location=7680000,-15360000", sheet);
            // The part is the library's symbol named with its value, its designator and comment
            // taken from InstName and Value, with the resistor's simulation data.
            Assert.Contains("eSchComponent LibReference=res-10k Location=6400000,-6400000", sheet);
            // The symbol's origin 112,80 gives the asserted location, (112 − 32) × 80000 = 6400000
            // and −80 × 80000 = −6400000. R1 comes from InstName.
            Assert.Contains("Orientation=eRotate0 Text=R1", sheet);
            Assert.Contains("Name=Comment Orientation=eRotate0 Text=10k", sheet);
            Assert.Contains("Name=SubKind Text=Resistor", sheet);
            string library = File.ReadAllText(Path.Combine(project, "LTSpiceLibrary.SchLib"));
            // The library's first component is named res-10k: the .asy name joined to the
            // instance's Value with a hyphen.
            Assert.StartsWith("eSchComponent LibReference=res-10k", library);
            // Library pins keep the symbol's own coordinates with no shift: pin B at 16,96 gives
            // 16 × 80000 = 1280000 and −96 × 80000 = −7680000, and its SpiceOrder 2 becomes the
            // designator.
            Assert.Contains("ePin Designator=2 Location=1280000,-7680000 Name=B", library);
        }

        [Fact]
        public void A_sheet_without_wires_keeps_its_parts_on_the_page_with_their_simulation_values()
        {
            // A second symbol used only by this test, with pins + and - in SpiceOrder 1 and 2.
            File.WriteAllText(Path.Combine(dir, "voltage.asy"), string.Join("\n",
                "Version 4", "SymbolType CELL", "SYMATTR Value V", "SYMATTR Prefix V", "PIN 0 16 NONE 0", "PINATTR PinName +",
                "PINATTR SpiceOrder 1", "PIN 0 96 NONE 0", "PINATTR PinName -", "PINATTR SpiceOrder 2"));
            // The sheet has no WIRE line, and the res instance carries a SpiceLine with two spaces
            // between its fields.
            File.WriteAllText(Path.Combine(dir, "dc.asc"), string.Join("\n",
                "Version 4", "SHEET 1 880 680", "SYMBOL voltage 32 80 R0", "SYMATTR InstName V1", "SYMATTR Value 5",
                "SYMBOL res 112 80 R0", "SYMATTR InstName R1", "SYMATTR Value 10k", "SYMATTR SpiceLine tol=1  pwr=1"));

            var (code, output) = Import("dc.asc");

            Assert.True(code == 0, output);
            string sheet = File.ReadAllText(Path.Combine(dir, "Imported dc", "dc.SchDoc"));
            // With no wire to shift by, x stays as it is and y runs up from the sheet's top.
            Assert.Contains("eSchComponent LibReference=voltage-5 Location=2560000,47360000", sheet);
            // With no wire, x 32 stays unshifted as 32 × 80000 = 2560000; the voltage's Value 5 is
            // kept as a hidden parameter.
            Assert.Contains("    eParameter Autoposition=False IsHidden=True Name=Value Text=5", sheet);
            // The double space in the SpiceLine drops no part.
            Assert.Contains("eSchComponent LibReference=res-10k Location=8960000,47360000", sheet);
            // The tol=1 field of the SpiceLine comes out as a Tolerance parameter with text 1.
            Assert.Contains("Name=Tolerance Text=1", sheet);
        }

        [Fact]
        public void Model_and_subcircuit_directives_are_written_each_to_its_own_file_with_its_keyword()
        {
            // Each TEXT line that starts with ! holds directives separated by a literal
            // backslash-n, written "\\n" in C#. One TEXT line yields two .MODEL lines, and the
            // other yields a three-line .SUBCKT.
            File.WriteAllText(Path.Combine(dir, "models.asc"), string.Join("\n",
                "Version 4", "SHEET 1 880 680", "WIRE 128 96 32 96",
                "TEXT 16 300 Left 2 !.MODEL D1 D(Is=1n)\\n.MODEL D2 D(Is=2n)",
                "TEXT 16 400 Left 2 !.SUBCKT X1 a b\\nR1 a b 1k\\n.ENDS X1"));

            var (code, output) = Import("models.asc");

            Assert.True(code == 0, output);
            string project = Path.Combine(dir, "Imported models");
            // Each .MODEL goes to a .MDL file named after its model; Trim drops whatever line
            // ending the writer adds.
            Assert.Equal(".MODEL D1 D(Is=1n)", File.ReadAllText(Path.Combine(project, "D1.MDL")).Trim());
            Assert.Equal(".MODEL D2 D(Is=2n)", File.ReadAllText(Path.Combine(project, "D2.MDL")).Trim());
            // The subcircuit's lines, now joined by real newlines, run through .ENDS into
            // X1.SUBCKT; StartsWith allows text after them.
            Assert.StartsWith(".SUBCKT X1 a b\nR1 a b 1k\n.ENDS X1", File.ReadAllText(Path.Combine(project, "X1.SUBCKT")));
        }

        [Fact]
        public void A_malformed_schematic_fails_and_a_file_of_another_kind_is_refused()
        {
            // The WIRE line has two numbers where four are needed, and notes.txt has wire-like
            // content under an extension the importer does not take.
            File.WriteAllText(Path.Combine(dir, "bad.asc"), "Version 4\nSHEET 1 880 680\nWIRE 128 96\n");
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "WIRE 128 96 32 96\n");

            // Both files go through one run, so a single exit code covers both a failed import and
            // a refused file.
            var (code, output) = Import("bad.asc", "notes.txt");

            // The code 3 is asserted for a run in which one file failed and one was refused; the
            // successful tests expect 0.
            Assert.Equal(3, code);
            Assert.Contains("failed: LTSpiceException: WIRE 128 96 is not valid wire string", output);
            Assert.Contains("Host: importer LTspice cannot import " + Path.Combine(dir, "notes.txt"), output);
            // A sheet that fails leaves no project folder behind.
            Assert.False(Directory.Exists(Path.Combine(dir, "Imported bad")));
        }
    }
}
