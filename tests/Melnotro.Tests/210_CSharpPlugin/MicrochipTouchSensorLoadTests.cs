/*
 * Runs the host executable against a copy of the MicrochipTouchSensor22 plugin dll and checks what
 * the load leaves in a library folder passed with --library. Each test gets its own folder under
 * the temp path. The constructor creates the library subfolder, and Dispose deletes the whole
 * folder recursively, so no run sees another's files.
 */
using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.MicrochipTouchSensor
{
    /// <summary>
    /// Part 210 started by the host stand-in: on load it copies the integrated library bundled beside
    /// its dll into the client's library folder.
    /// </summary>
    public class MicrochipTouchSensorLoadTests : IDisposable
    {
        private const string IntLib = "Microchip Touch Sensors.IntLib";

        private readonly string dir = Path.Combine(Path.GetTempPath(), "mts-" + Guid.NewGuid().ToString("N"));

        private string PluginFolder => Path.Combine(dir, "plugin");

        private string LibraryFolder => Path.Combine(dir, "library");

        public MicrochipTouchSensorLoadTests() => Directory.CreateDirectory(LibraryFolder);

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void LoadCopiesTheBundledLibraryIntoTheLibraryFolder()
        {
            string plugin = HostRun.CopyPlugin("MicrochipTouchSensor22.dll", PluginFolder);
            // The bundled library is written into a Library folder beside the copied dll, after
            // the copy, so the dll and its library share one plugin folder.
            Directory.CreateDirectory(Path.Combine(PluginFolder, "Library"));
            File.WriteAllText(Path.Combine(PluginFolder, "Library", IntLib), "touch sensors");
            // An older copy is placed at the target path first. The content assertion below then
            // proves the load overwrites an existing file, rather than only creating a missing
            // one.
            string copied = Path.Combine(LibraryFolder, "MicrochipTouch", IntLib);
            Directory.CreateDirectory(Path.GetDirectoryName(copied));
            File.WriteAllText(copied, "older copy");

            var (code, output) = HostRun.Run("--library", LibraryFolder, plugin);

            // The host's output is the assertion message, so a failed load shows what the host
            // printed.
            Assert.True(code == 0, output);
            Assert.Equal("touch sensors", File.ReadAllText(copied));
        }

        [Fact]
        public void WithoutABundledLibraryNothingIsCopiedAndTheLoadSucceeds()
        {
            string plugin = HostRun.CopyPlugin("MicrochipTouchSensor22.dll", PluginFolder);

            var (code, output) = HostRun.Run("--library", LibraryFolder, plugin);

            Assert.True(code == 0, output);
            Assert.Contains("as module MicrochipTouchSensor22", output);
            // An empty library folder also shows that no MicrochipTouch subfolder was created when
            // nothing was bundled.
            Assert.Empty(Directory.GetFileSystemEntries(LibraryFolder));
        }
    }
}
