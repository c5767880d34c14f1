/*
 * Runs the pin mapper plugin through HostRun and reads a pin configuration file into the model its
 * wizard uses. Each test writes its file into its own temporary folder, which the constructor
 * creates and Dispose deletes.
 */
extern alias taskingpinmapper;

using System;
using System.IO;
using Melnotro.Tests.HostTests;
using taskingpinmapper::TaskingPinMapper.Common;
using taskingpinmapper::TaskingPinMapper.Model.InputModel;
using taskingpinmapper::TaskingPinMapper.Model.InputModel.Tasking;
using Xunit;

namespace Melnotro.Tests.TaskingPinMapper
{
    /// <summary>
    /// The pin mapper's wizard (ShowWizard) on the pin configuration the command names, and that
    /// file's devices and pin mappings file as the wizard takes them.
    /// </summary>
    public class TaskingPinMapperTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pinmap-" + Guid.NewGuid().ToString("N"));

        public TaskingPinMapperTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        private string PinConfig(string items)
        {
            string file = Path.Combine(dir, "board.pincfg");
            // The items are wrapped in a pinSettings root inside the schema namespace the
            // deserializer expects.
            File.WriteAllText(file, "<pinSettings xmlns=\"http://www.tasking.com/schema/pinsettings/v1.1\">" + items + "</pinSettings>");
            return file;
        }

        // The host stand-in loads the add-in and runs ShowWizard up to its window, whose WPF Mono
        // cannot load.
        [Fact]
        public void ShowWizard_runs_up_to_its_window()
        {
            string plugin = HostRun.CopyPlugin("TaskingPinMapper.dll", dir);

            // The configuration path is passed inside the command argument, after "PinCfg=".
            var (code, output) = HostRun.Run(plugin, "TaskingPinMapper:ShowWizard=PinCfg=" + PinConfig(""));

            // The output is passed as the failure message, so a wrong exit code shows what the
            // host printed.
            Assert.True(code == 3, output);
            Assert.Contains("as module TaskingPinMapper", output);
            Assert.Contains("TaskingPinMapper:ShowWizard: failed: FileNotFoundException: Could not load file or assembly 'PresentationFramework", output);
        }

        [Fact]
        public void A_pin_configuration_keeps_devices_with_an_id_and_its_last_pin_mappings_file()
        {
            var settings = File.ReadAllText(PinConfig(
                "<device id=\"TC397\" pattern=\"TC39*\"><package id=\"LFBGA292\" /></device>" +
                "<device pattern=\"X*\" />" +
                "<pinMappingsRef file=\"old.pinmap\" /><pinMappingsRef file=\"board.pinmap\" />")).XmlDeserializeFromString<pinSettings>();

            // Transformation drops the device without an id and keeps only the last pin mappings
            // reference, which is board.pinmap.
            SchInfo info = new PinMappingsManager().Transformation(settings);

            var device = Assert.Single(info.Devices);
            Assert.Equal(("TC397", "TC39*", "LFBGA292"), (device.Id, device.SearchPattern, device.PackageReference));
            Assert.Equal("board.pinmap", info.TaskingPath);
        }
    }
}
