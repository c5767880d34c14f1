/*
 * Runs the symbol importer plug-in through the host, with its own entry type and .dll, and checks
 * the library text each symbol turns into. A symbol comes either as a .laf with a same-named .CDF
 * component description beside it, or as a .smb file. A missing .CDF makes the importer refuse the
 * .laf, and an unknown token makes the import fail with nothing saved. Coordinates scale by 508000
 * per symbol unit.
 */
using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.SDKImporterZukenCR5000
{
    /// <summary>
    /// Part 276 on the host stand-in: the importer's entry, created by name, hands out the Zuken
    /// CR-5000 importer, which imports a symbol (.laf, with its .cdf beside it) into a schematic
    /// library of a project folder "Imported <name>" beside it.
    /// </summary>
    public class ZukenImportTests : IDisposable
    {
        /// <summary>
        /// Each test instance has its own folder; Dispose deletes it recursively, together with
        /// everything the run wrote.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zuken-" + Guid.NewGuid().ToString("N"));

        public ZukenImportTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Builds the arguments in a fixed order: the switch, the entry type's name and the copied
        /// plug-in, then one Import= argument per file from index 3.
        /// </summary>
        private (int Code, string Output) Import(params string[] files)
        {
            string importer = HostRun.CopyPlugin("SDKImporter.Zuken.CR5000.dll", dir);
            var args = new string[files.Length + 3];
            args[0] = "--importer";
            args[1] = "SDKImporter.Zuken.CR5000.ImporterEntry";
            args[2] = importer;
            for (int i = 0; i < files.Length; i++)
                args[i + 3] = "Import=" + Path.Combine(dir, files[i]);
            return HostRun.Run(args);
        }

        [Fact]
        public void A_symbol_becomes_a_component_of_the_projects_library_with_its_cdf_properties()
        {
            // R1 has a sheet PROP with PartName RES10K, an outline through 0,0, 10,0 and 10,5, and
            // pin 1 at 0,0 with a PinNumber property of 1.
            File.WriteAllText(Path.Combine(dir, "r1.laf"), string.Join("\n",
                "LIB R1", "SHT 1", "PROP 1 PartName", "RES10K", "ENDPROP", "ENDSHT",
                "LINE 1", "POINT 1 0 0", "POINT 2 10 0", "POINT 3 10 5", "ENDLIN",
                "PIN 1 x 0 0", "PROP 2 PinNumber", "1", "ENDPROP", "ENDPIN", "ENDLIB"));
            // An entry of the component description with no name after its kind is passed over.
            File.WriteAllText(Path.Combine(dir, "r1.CDF"), "(version)\n(component R1\n (property Value 10k)\n)\n");

            var (code, output) = Import("r1.laf");

            Assert.True(code == 0, output);
            string project = Path.Combine(dir, "Imported r1");
            Assert.Contains("Host: saved project " + Path.Combine(project, "r1.PrjPcb") + " (2 documents)", output);
            string library = File.ReadAllText(Path.Combine(project, "r1.SchLib"));
            // RES10K names the component both as DesignItemId and as SymbolReference. The segment
            // between 10,0 and 10,5 is asserted next, with Location 10 × 508000 = 5080000 and 5 ×
            // 508000 = 2540000, and its Corner at 5080000,0.
            Assert.StartsWith("eSchComponent DesignItemId=RES10K OwnerPartId=1 SymbolReference=RES10K", library);
            // The outline's points close into lines, 10 units being 5080000.
            Assert.Contains("eLine Color=16 Corner=5080000,0 LineWidth=eSmall Location=5080000,2540000 OwnerPartId=1", library);
            // The pin points away from the line that ends on it; its number is a hidden parameter.
            Assert.Contains("ePin Designator=1 Electrical=eElectricPassive Location=0,0", library);
            // The outline's first segment touches the pin at 0,0 and leaves it along +x, so the
            // pin faces −x, written as eRotate180.
            Assert.Contains("Orientation=eRotate180", library);
            // The pin's PinNumber property becomes a parameter with text 1 whose name is hidden.
            Assert.Contains("Name=PinNumber OwnerPartId=1 ShowName=False Text=1", library);
            // The Value property of the CDF's R1 entry reaches the component as a hidden Value
            // parameter of 10k.
            Assert.Contains("eParameter IsHidden=True Name=Value OwnerPartId=1 ShowName=False Text=10k", library);
        }

        [Fact]
        public void A_line_of_one_point_on_a_pin_of_a_symbol_leaves_the_pin_to_the_line_that_ends_on_it()
        {
            File.WriteAllText(Path.Combine(dir, "p2.laf"), string.Join("\n",
                "LIB P2", "LINE 1", "POINT 1 0 0", "ENDLIN", "LINE 2", "POINT 1 0 0", "POINT 2 10 0", "ENDLIN",
                "PIN 1 x 0 0", "ENDPIN", "ENDLIB"));
            // A .CDF holding only the nameless version entry is enough for the .laf to be
            // accepted.
            File.WriteAllText(Path.Combine(dir, "p2.CDF"), "(version)\n");

            var (code, output) = Import("p2.laf");

            Assert.True(code == 0, output);
            string library = File.ReadAllText(Path.Combine(dir, "Imported p2", "p2.SchLib"));
            Assert.Contains("Orientation=eRotate180", library);
        }

        [Fact]
        public void A_polyline_of_one_point_on_a_pin_leaves_the_pin_to_the_line_that_ends_on_it()
        {
            // The same one-point-then-two-point case in the .smb form, where polylines sit in
            // nested braces under $PolylineList and pins under $PinList; no .CDF is written for
            // it.
            File.WriteAllText(Path.Combine(dir, "p1.smb"), string.Join("\n",
                "$Version 1", "$Database", "{", "$Sheet", "{", "$PolylineList", "{",
                "$Polyline", "{", "{", "$Point 0 0", "}", "}",
                "$Polyline", "{", "{", "$Point 0 0", "$Point 10 0", "}", "}", "}",
                "$PinList", "{", "$Pin", "{", "$Id 2", "1 1 0 0", "}", "}", "}", "}"));

            var (code, output) = Import("p1.smb");

            Assert.True(code == 0, output);
            string library = File.ReadAllText(Path.Combine(dir, "Imported p1", "p1.SchLib"));
            // The pin is found at 0,0 with designator 1, and it still gets eRotate180 from the
            // second polyline.
            Assert.Contains("ePin Designator=1 Location=0,0", library);
            Assert.Contains("Orientation=eRotate180", library);
        }

        [Fact]
        public void A_symbol_with_an_unknown_token_is_not_imported_and_one_without_its_cdf_is_refused()
        {
            // BOGUS is an unknown token on the third line of bad.laf, which does have its .CDF;
            // lone.laf has no .CDF.
            File.WriteAllText(Path.Combine(dir, "bad.laf"), "LIB R2\nSHT 1\nBOGUS 1\nENDSHT\nENDLIB\n");
            File.WriteAllText(Path.Combine(dir, "bad.CDF"), "(component R2)\n");
            File.WriteAllText(Path.Combine(dir, "lone.laf"), "LIB R3\nENDLIB\n");

            // One run takes both files: one fails and one is refused, and the run exits with code
            // 3.
            var (code, output) = Import("bad.laf", "lone.laf");

            Assert.Equal(3, code);
            // The error message names the token and its line number, 3.
            Assert.Contains("Unknown token BOGUS at 3", output);
            Assert.Contains("Host: import of " + Path.Combine(dir, "bad.laf") + " failed: nothing was imported", output);
            // Neither file logs a line saying it was imported, and no project folder is left for
            // bad.laf.
            Assert.DoesNotContain("Host: imported", output);
            Assert.False(Directory.Exists(Path.Combine(dir, "Imported bad")));
            // The expected path is the .laf's path with the extension .CDF in upper case, the form
            // the importer looks for.
            Assert.Contains("Required file " + Path.Combine(dir, "lone.CDF") + " not found!", output);
            Assert.Contains("Host: importer Zuken CR-5000 cannot import " + Path.Combine(dir, "lone.laf"), output);
        }
    }
}
