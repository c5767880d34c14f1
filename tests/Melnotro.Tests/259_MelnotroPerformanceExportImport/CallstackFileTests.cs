/*
 * Round-trips sampled callstacks and their parameters through the exporters and importers. The
 * formats are a delimited protobuf file, a zip archive, a base64 block inside an exception report,
 * a readable text report and a PerfView file. MakeCallstacks builds two samples from one thread
 * that share their two root frames. Their modules cover one with a PDB, one without and a frame
 * with no module. The tests check that importing what was exported gives back an equal list, and
 * that an older protobuf version is still read. Foreign data is refused.
 */
using System;
using System.IO;
using System.Linq;
using Google.Protobuf;
using Ionic.Zip;
using Melnotro.Performance;
using Melnotro.Performance.ExportImport;
using Melnotro.Performance.ExportImport.Protobuf;
using Melnotro.Performance.StackWalk;
using Xunit;

namespace Melnotro.Tests.Performance.ExportImport
{
    public class CallstackFileTests
    {
        /// <summary>
        /// Two samples of one thread sharing the root frames: a managed frame with token and IL
        /// offset in a module with a PDB, a frame in a module without one, and one without a module.
        /// </summary>
        private static ICallstackList MakeCallstacks()
        {
            // Frame addresses are picked inside each module's base and size range, so 0x400100
            // lies 0x100 into app.exe.
            var app = new ModuleInfo(0x400000, 0x2000, @"C:\App\app.exe");
            app.PdbInfo.Add(new PdbInfo(new Guid("0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0"), 3, @"C:\App\app.pdb"));
            var lib = new ModuleInfo(0x7ff00000, 0x1000, @"C:\Windows\lib.dll");

            ICallstackFrame Frame(long ip, string name, IModuleInfo module, bool managed = false) =>
                new CallstackFrame(ip, managed) { Name = name, ModuleInfo = module };

            // Both samples come from thread 42, at timestamps 1000 and 2000.
            var first = new Callstack(42, 1000);
            var leaf = Frame(0x400100, "app.exe!Work", app, true);
            leaf.MethodToken = 0x06000012;
            leaf.ILOffset = 7;
            first.Frames.Add(leaf);
            first.Frames.Add(Frame(0x7ff00010, "lib.dll!Call", lib));
            first.Frames.Add(Frame(0x123456, "<unknown>", null));
            first.Modules.Add(app);
            first.Modules.Add(lib);
            first.Parameters.SetIntegerValue("CallstackIndex", 1);
            first.Parameters.SetStringValue("Comment", "UI blocked");

            var second = new Callstack(42, 2000);
            // The second sample repeats the first sample's two root frames, so the shared frames
            // are written once and the importer has to rebuild both stacks from them.
            second.Frames.Add(Frame(0x7ff00010, "lib.dll!Call", lib));
            second.Frames.Add(Frame(0x123456, "<unknown>", null));
            second.Modules.Add(lib);
            second.Parameters.SetDoubleValue("ThreadSuspendTime", 1.5);

            var callstacks = new CallstackList();
            callstacks.AddCallstack(first);
            callstacks.AddCallstack(second);
            return callstacks;
        }

        private static IParameters MakeParameters()
        {
            var parameters = new Parameters();
            parameters.SetStringValue("TargetProcess", "app.exe");
            // 8L << 30 is 8589934592 bytes, which the text report shows as "8.00 GB".
            parameters.SetIntegerValue("TotalPhysicalMemory", 8L << 30);
            return parameters;
        }

        [Fact]
        public void ExportedFileImportsToTheSameCallstacksAndParameters()
        {
            var callstacks = MakeCallstacks();
            var bytes = new MelnotroCallstackExporter().ExportToBytes(callstacks, MakeParameters());

            new MelnotroCallstackImporter().ImportFromBytes(bytes, out var imported, out var parameters);

            // IsEqualTo compares the whole lists, so this checks frames, modules and parameters of
            // every sample.
            Assert.True(imported.IsEqualTo(callstacks));
            Assert.True(parameters.IsEqualTo(MakeParameters()));
            // The token comes back as an unsigned value, hence the u suffix.
            Assert.Equal(0x06000012u, imported[0].Frames[0].MethodToken);
            Assert.Equal(7u, imported[0].Frames[0].ILOffset);
        }

        [Fact]
        public void ZipArchiveImportsToTheSameCallstacks()
        {
            var callstacks = MakeCallstacks();
            using (var stream = new MemoryStream())
            {
                new ZipMelnotroCallstackExporter().ExportToStream(stream, callstacks, MakeParameters());
                // The stream is rewound, because the importer reads from the current position.
                stream.Position = 0;

                new ZipMelnotroCallstackImporter().ImportFromStream(stream, out var imported, out var parameters);

                Assert.True(imported.IsEqualTo(callstacks));
                Assert.True(parameters.IsEqualTo(MakeParameters()));
            }
        }

        [Fact]
        public void ExceptionReportCarriesTheCallstacksForTheBase64Importer()
        {
            var callstacks = MakeCallstacks();
            // Passing null parameters is allowed for this exporter.
            var report = new ExceptionReportCallstackExporter().ExportToText(callstacks, null);

            Assert.StartsWith("Callstack v2", report);
            // The line gives the frame address, its offset from the module base (0x400100 -
            // 0x400000 = 0x100) and the module name, each number padded to 16 hex digits.
            Assert.Contains("0000000000400100 +0000000000000100 app.exe", report);
            // The importer finds the report after a leading error line, so the block does not have
            // to start the text.
            new Base64MelnotroCallstackImporter().ImportFromText("Error in app\r\n" + report, out var imported, out _);
            Assert.True(imported.IsEqualTo(callstacks));
        }

        [Fact]
        public void TextReportNamesKnownParametersAndLeavesOutEmptyFrames()
        {
            var callstacks = MakeCallstacks();
            // An extra frame with no name and no module is inserted at position 1 so the text
            // report has an empty frame to leave out.
            callstacks[0].Frames.Insert(1, new CallstackFrame(0x400200, false));

            var lines = new TextReportCallstackExporter().ExportToText(callstacks, MakeParameters())
                .Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Contains("Target process        : app.exe", lines);
            Assert.Contains("Total physical memory : 8.00 GB", lines);
            Assert.Contains("Callstacks captured   : 2", lines);
            Assert.Contains(@"C:\Windows\lib.dll", lines);
            var first = Array.FindIndex(lines, l => l.StartsWith("Callstack 1 for thread Id42"));
            // Frame numbers count the empty frame even though its line is left out, so the
            // numbering runs 1, 3, 4.
            Assert.Equal(new[] { "1 app.exe!Work", "3 lib.dll!Call", "4 <unknown>" }, lines.Skip(first + 1).Take(3));
        }

        [Fact]
        public void FileOfAnOlderVersionKeepsEachModulesSinglePdb()
        {
            var file = new FileDTO
            {
                Header = new FileHeaderDTO { Signature = Consts.MelnotroCallstackFileSignature, Version = 2 },
                Modules = new ModulesDTO(),
                Frames = new FramesDTO(),
                Stacks = new StacksDTO(),
                Samples = new SamplesDTO()
            };
            file.Modules.Items.Add(new ModuleDTO { Id = 0, BaseAddr = 0x400000, Size = 0x2000, LoadPath = "app.exe", PdbGuid = "0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0", PdbAge = 3, PdbName = "app.pdb" });
            file.Frames.Items.Add(new FrameDTO { Id = 0, ModuleId = 0, CodeAddr = 0x400100, Name = "app.exe!Work" });
            // A CallerId of -1 marks the stack entry with no caller, which is the root.
            file.Stacks.Items.Add(new StackDTO { Id = 0, CallerId = -1, FrameId = 0 });
            file.Samples.Items.Add(new SampleDTO { Id = 0, StackId = 0, SourceThreadId = 42, Timestamp = 1000 });

            ICallstackList imported;
            using (var stream = new MemoryStream())
            {
                // The file is written delimited, the same framing the importer reads.
                file.WriteDelimitedTo(stream);
                stream.Position = 0;
                new MelnotroCallstackImporter().ImportFromStream(stream, out imported, out _);
            }

            var pdb = Assert.Single(imported[0].Frames[0].ModuleInfo.PdbInfo);
            Assert.Equal(new Guid("0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0"), pdb.PdbGuid);
            Assert.Equal(3, pdb.PdbAge);
            Assert.Equal("app.pdb", pdb.PdbName);
        }

        [Fact]
        public void ForeignFilesAreRejected()
        {
            using (var stream = new MemoryStream())
            {
                // A file with the wrong signature gives InvalidDataException, even though its
                // version number is valid.
                new FileDTO { Header = new FileHeaderDTO { Signature = "Other data", Version = 3 } }.WriteDelimitedTo(stream);
                stream.Position = 0;
                Assert.Throws<InvalidDataException>(() => new MelnotroCallstackImporter().ImportFromStream(stream, out _, out _));
            }

            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipFile())
                {
                    zip.AddEntry("readme.txt", "not a profile");
                    zip.Save(stream);
                }
                stream.Position = 0;
                // A zip without the expected content gives a plain Exception with a fixed message
                // rather than a typed one.
                var error = Assert.Throws<Exception>(() => new ZipMelnotroCallstackImporter().ImportFromStream(stream, out _, out _));
                Assert.Equal("Wrong zip archive content.", error.Message);
            }
        }

        [Fact]
        public void PerfViewFileGivesBackTheParametersAsText()
        {
            using (var stream = new MemoryStream())
            {
                new PerfviewCallstackExporter().ExportToStream(stream, MakeCallstacks(), MakeParameters());
                stream.Position = 0;

                new PerfviewCallstackImporter().ImportFromStream(stream, out var callstacks, out var parameters);

                // The PerfView round trip brings back no callstacks, only the parameters.
                Assert.Equal(0, callstacks.Count);
                Assert.Equal(2, parameters.Count);
                Assert.Equal("app.exe", parameters.GetStringValue("TargetProcess"));
                // Integer parameters come back as their decimal text, so they are read with
                // GetStringValue.
                Assert.Equal((8L << 30).ToString(), parameters.GetStringValue("TotalPhysicalMemory"));
            }
        }
    }
}
