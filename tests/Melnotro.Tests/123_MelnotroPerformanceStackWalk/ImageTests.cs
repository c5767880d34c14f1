/*
 * Reads PDB records and ReadyToRun metadata from real images on disk. The first test compares the
 * PDB record in the StackWalk assembly's image with the id of the portable PDB beside it. The
 * second test places System.Linq.dll at a made-up base address and walks every address of its
 * .text section through R2rMetadataProvider. It then checks the hits named Enumerable.Range
 * against the token and IL body size read directly with PEReader. GetDotNetRuntimeDirectory finds
 * that runtime by running dotnet --list-runtimes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using Melnotro.Performance.PE;
using Melnotro.Performance.StackWalk;
using Melnotro.Performance.StackWalk.ReadyToRun;
using Xunit;

namespace Melnotro.Tests.Performance.StackWalk
{
    public class ImageTests
    {
        [Fact]
        public void PdbRecordOfAnImageNamesThePdbBuiltWithIt()
        {
            var image = typeof(ModuleInfo).Assembly.Location;
            // The test needs the portable PDB next to the assembly, with the same base name.
            var pdbPath = Path.ChangeExtension(image, ".pdb");
            Guid pdbId;
            using (var pdb = MetadataReaderProvider.FromPortablePdbStream(File.OpenRead(pdbPath)))
                pdbId = new Guid(pdb.GetMetadataReader().DebugMetadataHeader.Id.Take(16).ToArray());

            var record = Assert.Single(PEUtils.ReadPdbInfoListFromPEImage(image));

            Assert.Equal(pdbId, record.PdbGuid);
            Assert.Equal("Melnotro.Performance.StackWalk.pdb", Path.GetFileName(record.PdbName));
            Assert.False(record.IsEmpty);
            // A PDB file yields no records when read as an image.
            Assert.Empty(PEUtils.ReadPdbInfoListFromPEImage(pdbPath));
        }

        /// <summary>
        /// System.Linq of the .NET runtime that builds this tree is a ReadyToRun image; its code
        /// section is searched for a known non-generic method, whose instructions must give its
        /// token and map to IL offsets inside its IL body.
        /// </summary>
        [Fact]
        public void CodeOfAReadyToRunImageIsNamedByItsMethodAndILOffset()
        {
            const string range = "System.Linq.Enumerable.Range(System.Int32, System.Int32)";
            var linq = Path.Combine(GetDotNetRuntimeDirectory(), "System.Linq.dll");
            // Any base works, as long as every address looked up is the base plus an RVA.
            const long moduleBase = 0x7ff800000000;
            // The module's size is given as twice the file's length.
            var module = new ModuleInfo(moduleBase, new FileInfo(linq).Length * 2, linq);
            SectionHeader text;
            int ilSize, rangeToken;
            using (var reader = new PEReader(File.OpenRead(linq)))
            {
                text = reader.PEHeaders.SectionHeaders.First(s => s.Name == ".text");
                var metadata = reader.GetMetadataReader();
                var handle = metadata.MethodDefinitions.First(h =>
                    metadata.GetString(metadata.GetMethodDefinition(h).Name) == "Range" &&
                    metadata.GetString(metadata.GetTypeDefinition(metadata.GetMethodDefinition(h).GetDeclaringType()).Name) == "Enumerable");
                // The IL body size bounds the IL offsets that the hits may report.
                ilSize = reader.GetMethodBody(metadata.GetMethodDefinition(handle).RelativeVirtualAddress).Size;
                rangeToken = MetadataTokens.GetToken(handle);
            }

            uint token = 0, maxILOffset = 0;
            var instructions = 0;
            // Every byte of the section is tried, so Range's instructions are counted wherever
            // they start.
            for (var rva = text.VirtualAddress; rva < text.VirtualAddress + text.VirtualSize; rva++)
            {
                if (R2rMetadataProvider.GetMetadataByInstructionPointer(moduleBase + rva, module, out var name, out var methodToken, out var ilOffset) && name == range)
                {
                    token = methodToken;
                    maxILOffset = Math.Max(maxILOffset, ilOffset);
                    instructions++;
                }
            }

            Assert.True(instructions > 0);
            Assert.Equal((uint)rangeToken, token);
            // The largest offset must be above 0, so the mapping goes past the body's start, and
            // below the body size, so it stays inside the body.
            Assert.InRange(maxILOffset, 1u, (uint)ilSize - 1);
            // An address below the module base maps to nothing.
            Assert.False(R2rMetadataProvider.GetMetadataByInstructionPointer(moduleBase - 16, module, out _, out _, out _));
            var ilOnly = typeof(ModuleInfo).Assembly.Location;
            // An IL-only image, here the StackWalk assembly, has no ReadyToRun code to map.
            Assert.False(R2rMetadataProvider.GetMetadataByInstructionPointer(moduleBase + 0x2000, new ModuleInfo(moduleBase, 0x100000, ilOnly), out _, out _, out _));
        }

        private static string GetDotNetRuntimeDirectory()
        {
            var start = new ProcessStartInfo("dotnet", "--list-runtimes") { RedirectStandardOutput = true, UseShellExecute = false };
            using (var process = Process.Start(start))
            {
                // Lines look like Microsoft.NETCore.App, then the version, then the folder in
                // brackets; the output is read to the end before WaitForExit so that a full pipe
                // cannot block the child process.
                var lines = process.StandardOutput.ReadToEnd().Split('\n').Where(l => l.StartsWith("Microsoft.NETCore.App ")).ToList();
                process.WaitForExit();
                // Last throws when no runtime is listed, and Trim removes a trailing carriage
                // return.
                var line = lines.Last().Trim();
                var version = line.Split(' ')[1];
                var root = line.Substring(line.IndexOf('[') + 1).TrimEnd(']');
                // The folder in brackets holds one subfolder per version.
                return Path.Combine(root, version);
            }
        }
    }
}
