/*
 * Each test writes the routing engine's text files into a fresh temporary folder, has a reader
 * parse them, and checks what it makes of them: pin swap groups matched against a session's pin
 * changes, the selection count of a command file, and the special lines of the user command
 * template. The last test needs no files and checks the names given to layer partitions. Folders
 * are removed in finally blocks, so a failed assertion leaves nothing behind.
 */
using System.Collections.Generic;
using System.IO;
using ActiveRoute;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.ActiveRoute
{
    /// <summary>
    /// The routing engine's files as a session reads them: swappable pin groups and the pin changes
    /// of a routed session, the selection count of the command file; layer names in that file.
    /// </summary>
    public class ActiveRouteFilesTests
    {
        /// <summary>
        /// Writes each string as one line of a file named name in dir and returns the full path, so
        /// a test can hand the path straight to the reader under test.
        /// </summary>
        private static string Write(string dir, string name, params string[] lines)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void Pin_changes_of_a_session_pair_each_swapped_pad_with_the_pad_of_its_new_net()
        {
            // A random folder name per test keeps tests that run in parallel from writing over
            // each other's files.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ar-test-" + Path.GetRandomFileName())).FullName;
            try
            {
                var matcher = new PinSwapMatcher();
                // Three groups: one pairing U1-1 with U1-2 across NetA and NetB, one whose only
                // net is No_Net, and one whose line ends in an extra field x.
                matcher.LoadPinSwapGroups(Write(dir, "PinSwap.txt",
                    "U1-1|U1-2|NetA|U1-2|U1-1|NetB",
                    "U2-1|U2-2|No_Net",
                    "U3-1|U3-2|NetC|x"));
                // Each pin change is a net, an action and a pad, and the actions are given in both
                // upper and lower case.
                matcher.LoadPinChanges(Write(dir, "route.pinswap",
                    "NetC|REMOVE|U1-2",
                    "NetB|add|U1-1",
                    "NetD|ADD|U2-1"));

                var changes = new List<string>();
                // Each reported change is recorded as the source pad, then the target's name and
                // unique id, so the assertion can compare plain strings.
                matcher.EnumChanges((src, target) => changes.Add($"{src.SrcPad}>{target.Name}/{target.UniqueId}"));

                Assert.True(matcher.HasPinSwaps);
                // Of the three pin changes, only one pairing is expected: source pad U1-2 against
                // a target named U1 with unique id 1.
                Assert.Equal(new[] { "U1-2>U1/1" }, changes);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Selection_is_counted_from_the_fromto_line_or_the_count_line()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ar-test-" + Path.GetRandomFileName())).FullName;
            try
            {
                // The fromto line holds two bracketed pairs, so the count is 2 even though the
                // count line says 9.
                Assert.Equal(2, ScmdFile.GetSelectionCount(Write(dir, "a.scmd", "set route pass 5", "select fromto (U1-1 U2-1) (U1-2 U2-2)", "#Count = 9")));
                // With no fromto line, the number after #Count is used.
                Assert.Equal(7, ScmdFile.GetSelectionCount(Write(dir, "b.scmd", "select nets GND", "#Count = 7")));
                // A count that is not a number gives 0 rather than an error.
                Assert.Equal(0, ScmdFile.GetSelectionCount(Write(dir, "c.scmd", "#Count = many")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void User_commands_take_a_bare_disable_box_line()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ar-test-" + Path.GetRandomFileName())).FullName;
            try
            {
                // The template reads scmd.txt from the folder it is given, so the file must exist
                // before the constructor runs.
                Write(dir, "scmd.txt", "disable_box", "set route pass 20");

                var template = new ScmdTemplate(dir);

                Assert.True(template.BoundsDisabled);
                Assert.Equal(20, template.RoutePassCount);
                // Both lines are taken into the template's properties, and neither is kept as a
                // plain command line.
                Assert.Empty(template.Lines);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Layer_partitions_are_named_under_the_hosts_values()
        {
            Assert.Equal("KeepOut", Utils.LayerPartitionToStringInternal(TLayerPartition.eV7_KeepOutLayer));
            Assert.Equal("TopPadMaster", Utils.LayerPartitionToStringInternal(TLayerPartition.eV7_TopPadMasterPlot));
            Assert.Equal("MidLayer", Utils.LayerPartitionToStringInternal(TLayerPartition.eMidLayers));
            // A partition with no name makes the lookup throw a plain System.Exception.
            Assert.Throws<System.Exception>(() => Utils.LayerPartitionToStringInternal(TLayerPartition.eV7_HighlightLayer));
        }
    }
}
