/*
 * Tests PdbExtractor.exe end to end. Each test writes a .pdb built by PdbFileBuilder into its own
 * temp folder, runs the exe under mono with Run, and reads the exit code, the console output, the
 * XML file, and the text dumps the reader writes into DMP beside the input. TwoParts is the shared
 * fixture, and other tests patch bytes in it to corrupt the file or remove a section. The
 * remaining tests check a missing input file and a wrong argument count. N aliases
 * PdbExtractor.PdbData.PdbDataName, the table names the builder writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using N = PdbExtractor.PdbData.PdbDataName;

namespace Melnotro.Tests.PdbExtractorTests
{
    /// <summary>Runs PdbExtractor.exe under mono as a user would: input .pdb, output .xml.</summary>
    public class PdbExtractorProgramTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance, created in the constructor and deleted with its contents
        /// in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pdbx-" + Guid.NewGuid().ToString("N"));

        public PdbExtractorProgramTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        private static (int Code, string Output) Run(params string[] args)
        {
            // The exe is the assembly that holds PdbExtractor.PartsDb.
            string exe = typeof(PdbExtractor.PartsDb).Assembly.Location;
            // Each argument is wrapped in double quotes, so paths containing spaces reach the
            // program as single arguments.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(info))
            {
                // Standard output is followed by standard error, so the assertions can find a
                // message on either stream.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                // The process must have exited before ExitCode can be read.
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        // Two parts. PN-100: pins "1","2" (stored in reverse, listed by ordinal), one slot of gate
        // RES_GATE whose pin definitions A (Supply=VCC) and B (Pin Type=No connect) sit on pins 1
        // and 2, one symbol RESSYM with pins P1, P2, a part property and an alternate cell.
        // PN-200: one pin "7" and nothing else.
        private static byte[] TwoParts() => new PdbFileBuilder()
            .Strings(N.PartNumber, "PN-100", "PN-200")
            .Strings(N.PartName, "RES10K", "TP")
            .Strings(N.PartLabel, "R", "TP")
            .Strings(N.PartSource, "central", "local")
            .Strings(N.Description, "Resistor 10k", "Test point")
            .Strings(N.RefDsgPrefix, "R", "TP")
            .Strings(N.TopCellName, "R0603", "TP1")
            .Strings(N.BottomCellName, "R0603B", "TP1B")
            .Map(N.PartNameDefault, 1, 0)
            .Map(N.PartLabelDefault, 0, 1)
            .Map(N.PartTimestamp, 12345, 678)
            .Map(N.PartFlagBits, 7, 3)
            .Map(N.DefaultSymDfn, 0)
            .Vectors(N.PartPinList, new[] { 1, 0 }, new[] { 2 })
            .Vectors(N.SlotList, new[] { 0 }, new int[0])
            .Vectors(N.GateDfnList, new[] { 0 }, new int[0])
            .Vectors(N.SymDfnList, new[] { 0 }, new int[0])
            .Vectors(N.PartProperties, new[] { 0 }, new int[0])
            .Vectors(N.AlternateCellNameList, new[] { 3 })
            .Vectors(N.SlotPinList, new[] { 0, 1 })
            .Map(N.SlotOrdinal, 0)
            .Map(N.SlotGateDfn, 0)
            .Map(N.SlotID, 1)
            .Map(N.SlotSwpCode, 5)
            .Strings(N.AlphaPinNumber, "1", "2", "7")
            .Map(N.PartPinOrdinal, 0, 1, 0)
            .Vectors(N.SlotPins, new[] { 0 }, new[] { 1 }, new int[0])
            .Map(N.SlotPinOrdinal, 0, 1)
            .Map(N.Slot, 0, 0)
            .Map(N.PartPin, 0, 1)
            .Strings(N.GateDfnName, "RES_GATE")
            .Map(N.GateDfnOrdinal, 0)
            .Vectors(N.PinDfnList, new[] { 0, 1 })
            .Vectors(N.PinDfnOrdinals, new[] { 0, 1 })
            .Strings(N.PinDfnName, "A", "B")
            .Vectors(N.PinProperties, new[] { 1 }, new[] { 2 })
            .Map(N.PinDfnFlagBits, 1, 2)
            .Strings(N.SymDfnName, "RESSYM")
            .Vectors(N.SymGateList, new[] { 0 })
            .Vectors(N.SymPinList, new[] { 0, 1 })
            .Map(N.SymGateOrdinal, 0)
            .Vectors(N.SymGatePinList, new[] { 0, 1 })
            .Map(N.SymGateDfn, 0)
            .Strings(N.SymPinName, "P1", "P2")
            .Strings(N.PrpName, "Value", "Supply", "Pin Type")
            .Map(N.ValueType, 3, 3, 3)
            .Map(N.PrpRegistry, 0, 1, 2)
            .Map(N.ValueIndex, 0, 1, 2)
            .Strings(N.ValueText, "10k", "VCC", "No connect", "R0603-ALT")
            .Build();

        /// <summary>
        /// Attributes are joined in document order, so the string comparisons also check the order
        /// of attributes.
        /// </summary>
        private static string Attrs(XElement e) => string.Join(" ", e.Attributes().Select(a => a.Name + "=" + a.Value));

        [Fact]
        public void Main_WritesEveryPartOfTheFileToXml_AndDumpsTheTables()
        {
            string input = Path.Combine(dir, "parts.pdb"), output = Path.Combine(dir, "parts.xml");
            File.WriteAllBytes(input, TwoParts());

            var (code, text) = Run(input, output);

            // The process output becomes the failure message if the exit code is not 0.
            Assert.True(code == 0, text);
            XElement[] parts = XDocument.Load(output).Root.Elements("PART").ToArray();
            Assert.Equal(2, parts.Length);

            XElement p = parts.Single(e => (string)e.Attribute("PartNumber") == "PN-100");
            Assert.Equal("PartNumber=PN-100 PartName=RES10K PartNameDefault=1 PartLabel=R PartLabelDefault=0 PartSource=central "
                + "Description=Resistor 10k RefDsgPrefix=R TopCellName=R0603 BottomCellName=R0603B PartTimestamp=12345 PartFlagBits=7", Attrs(p));
            // AlternateCellNameList points to ValueText index 3, "R0603-ALT".
            Assert.Equal("Name=R0603-ALT", Attrs(p.Element("ALTERNATE_CELLS").Element("CELL")));
            // PartProperties index 0 gives PrpName "Value" with ValueIndex 0, "10k". Its ValueType
            // 3 is written as Type=Text.
            Assert.Equal("Name=Value Value=10k Type=Text", Attrs(p.Element("PROPERTIES").Element("PROPERTY")));
            // Pin 1 gets Signal=VCC from pin definition A's Supply property. Pin 2 gets PinType
            // and IsNoConnect=True from B's "Pin Type" of "No connect". Both are listed by
            // ordinal, although PartPinList stores them as 1, 0.
            Assert.Equal(new[] { "Name=1 Signal=VCC", "Name=2 PinType=No connect IsNoConnect=True" },
                p.Element("PINS").Elements("PIN").Select(Attrs));

            XElement[] symbols = p.Elements("SYMBOLS").Single().Elements("SYMBOL").ToArray();
            XElement gate = symbols.Single().Element("SYMBOL_GATE");
            Assert.Equal("Name=RESSYM Default=True", Attrs(symbols[0]));
            Assert.Equal("Name=RES_GATE GateCount=1", Attrs(gate));
            // Each symbol pin names its part pin and gate index, takes its swap ID from the pin
            // definition on the same ordinal, and takes SwapCode 5 from SlotSwpCode.
            Assert.Equal(new[] { "SymbolPinName=P1|GateIdx=0 PinNumber=1 PinSwapID=A SwapCode=5", "SymbolPinName=P2|GateIdx=0 PinNumber=2 PinSwapID=B SwapCode=5" },
                gate.Elements("SYMBOL_PIN").Select(e => Attrs(e) + "|" + Attrs(e.Element("PIN_NUMBER"))));

            XElement swapGroup = p.Element("GATE_SWAP_GROUP");
            Assert.Equal("Name=RES_GATE", Attrs(swapGroup));
            // PinProperties 1 and 2 select the Supply and Pin Type properties. Each swap ID also
            // carries its PinDfnFlagBits of 1 or 2.
            Assert.Equal(new[] { "Name=A PinDfnFlagBits=1|Name=Supply Value=VCC Type=Text", "Name=B PinDfnFlagBits=2|Name=Pin Type Value=No connect Type=Text" },
                swapGroup.Elements("SWAP_ID").Select(e => Attrs(e) + "|" + Attrs(e.Element("PROPERTY"))));

            // A second SYMBOL element directly under PART, holding the swap group and pin names,
            // separate from SYMBOLS/SYMBOL.
            XElement symbolSwap = p.Element("SYMBOL");
            Assert.Equal("Name=RESSYM Default=True", Attrs(symbolSwap));
            Assert.Equal("Name=RES_GATE", Attrs(symbolSwap.Element("SYMBOL_SWAP_GROUP")));
            Assert.Equal(new[] { "P1", "P2" }, symbolSwap.Descendants("PINNAME").Select(e => (string)e.Attribute("Name")));

            XElement slot = p.Element("SLOTS").Element("SLOT_SWAP_GROUP");
            // SlotID 1 and SlotSwpCode 5 belong to the part's only slot.
            Assert.Equal("Name=RES_GATE SlotId=1 SwapCode=5", Attrs(slot));
            Assert.Equal(new[] { "1", "2" }, slot.Elements("PIN_NUMBER").Select(e => (string)e.Attribute("Name")));

            XElement q = parts.Single(e => (string)e.Attribute("PartNumber") == "PN-200");
            Assert.Equal("PartNumber=PN-200 PartName=TP PartNameDefault=0 PartLabel=TP PartLabelDefault=1 PartSource=local "
                + "Description=Test point RefDsgPrefix=TP TopCellName=TP1 BottomCellName=TP1B PartTimestamp=678 PartFlagBits=3", Attrs(q));
            Assert.Equal("Name=7", Attrs(q.Element("PINS").Element("PIN")));
            // PN-200's empty SlotList and SymDfnList leave SLOTS and SYMBOLS present but empty.
            Assert.Empty(q.Element("SLOTS").Elements());
            Assert.Empty(q.Element("SYMBOLS").Elements());

            // The reader also dumps each named table as text into DMP beside the input file.
            Assert.Equal(new[] { "0: PN-100", "1: PN-200" }, File.ReadAllLines(Path.Combine(dir, "DMP", "PartNumber.txt")));
            // Each dump line gives the element count, then the elements, each followed by a comma.
            // PN-100's [1,0] becomes "2,1,0," and PN-200's [2] becomes "1,2,".
            Assert.Equal(new[] { "0: 2,1,0,", "1: 1,2," }, File.ReadAllLines(Path.Combine(dir, "DMP", "PartPinList.txt")));
        }

        [Fact]
        public void Main_PartWithSymbolButNoGateList_IsWrittenWithItsSymbol()
        {
            string input = Path.Combine(dir, "nogates.pdb"), output = Path.Combine(dir, "nogates.xml");
            // One part with a default symbol whose SymGateList is empty. The gate and slot tables
            // the fixture fills are left out.
            File.WriteAllBytes(input, new PdbFileBuilder().Strings(N.PartNumber, "PN-1").Vectors(N.SymDfnList, new[] { 0 })
                .Map(N.DefaultSymDfn, 0).Strings(N.SymDfnName, "SYM").Map(N.GateDfnOrdinal, 0)
                .Vectors(N.PartPinList, new[] { 0 }).Strings(N.AlphaPinNumber, "1").Map(N.PartPinOrdinal, 0).Vectors(N.SlotPins, new int[0])
                .Vectors(N.SlotList, new int[0]).Vectors(N.PartProperties, new int[0]).Vectors(N.AlternateCellNameList, new int[0]).Vectors(N.SymGateList, new int[0]).Build());

            var (code, text) = Run(input, output);

            Assert.True(code == 0, text);
            XElement symbol = XDocument.Load(output).Root.Element("PART").Element("SYMBOLS").Element("SYMBOL");
            Assert.Equal("Name=SYM Default=True", Attrs(symbol));
            // The symbol is still written, with no child elements.
            Assert.Empty(symbol.Elements());
        }

        // A table named in the name table whose section is absent (offset 0) is read as empty.
        [Fact]
        public void Main_TableWithoutSection_IsDumpedEmpty()
        {
            byte[] bytes = TwoParts();
            // A 4-byte zero goes into the header's offset entry computed from StatusFlags' index.
            // Every other table keeps its offset.
            BitConverter.GetBytes(0).CopyTo(bytes, 12 + 4 * ((int)N.StatusFlags + 1));
            string input = Path.Combine(dir, "parts.pdb"), output = Path.Combine(dir, "parts.xml");
            File.WriteAllBytes(input, bytes);

            var (code, text) = Run(input, output);

            Assert.True(code == 0, text);
            // Both parts are still written.
            Assert.Equal(2, XDocument.Load(output).Root.Elements("PART").Count());
            // The dump file for the absent table is created but has no lines.
            Assert.Empty(File.ReadAllLines(Path.Combine(dir, "DMP", "StatusFlags.txt")));
        }

        [Fact]
        public void Main_InputFileMissing_PrintsMessageAndReturns1()
        {
            string input = Path.Combine(dir, "absent.pdb"), output = Path.Combine(dir, "out.xml");

            var (code, text) = Run(input, output);

            Assert.Equal(1, code);
            Assert.Contains("Could not find file", text);
            // A failure on the input leaves no output file behind.
            Assert.False(File.Exists(output));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(3)]
        public void Main_WrongArgumentCount_PrintsUsageAndReturns1(int count)
        {
            // Zero and three are both different from the two arguments the program expects.
            var (code, text) = Run(Enumerable.Range(0, count).Select(i => Path.Combine(dir, "arg" + i)).ToArray());

            Assert.Equal(1, code);
            Assert.Contains("Usage: PdbExtractor input.pdb output_file.xml", text);
        }

        // Section 0 starts at byte 264 (10 header + 2 + 63 offsets); its header is 24 bytes, then
        // the data block: 0x4001, the index size (4 or 8), the indices, the data start tag.
        [Theory]
        [InlineData(264, 0x1002, "header.SectionStart != TAG_SECTION_START")]
        [InlineData(290, 6, "(remainingBytes != 4) && (remainingBytes != 8)")]
        [InlineData(300, 0x3002, "dataStartId wrong")]
        public void Main_CorruptSection_FailsWithoutWritingXml(int offset, int value, string message)
        {
            byte[] bytes = TwoParts();
            // Each case overwrites only two bytes, written as a short, at the given offset.
            BitConverter.GetBytes((short)value).CopyTo(bytes, offset);
            string input = Path.Combine(dir, "bad.pdb"), output = Path.Combine(dir, "out.xml");
            File.WriteAllBytes(input, bytes);

            var (code, text) = Run(input, output);

            // Only a non-zero exit code is required, not a particular value.
            Assert.NotEqual(0, code);
            Assert.Contains(message, text);
            // A format error stops the run before the XML is written.
            Assert.False(File.Exists(output));
        }
    }
}
