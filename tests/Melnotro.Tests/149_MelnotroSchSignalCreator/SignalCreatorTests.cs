/*
 * Checks the naming rules the signal creator applies: object priorities read from project options,
 * paths through a repeated sheet hierarchy, harness signal names and differential pair suffixes.
 * Options builds an in-memory project file, so each test can set its own design options without
 * touching disk. The other tests construct the helper types directly.
 */
using System.IO;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchSignalCreator
{
    /// <summary>
    /// Rules the signal creator (149) names nets by: which objects' names win (the project's
    /// options), a harness signal's name from its entries path, and differential pair suffixes.
    /// </summary>
    public class SignalCreatorTests
    {
        /// <summary>
        /// Each given line lands under the [Design] section after the fixed cross-reference line;
        /// with no lines the project keeps its default options.
        /// </summary>
        private static ProjectOptions Options(params string[] designLines)
        {
            // Cross-reference styles from the file, not from the global settings.
            var lines = new string[designLines.Length + 2];
            lines[0] = "[Design]";
            lines[1] = "CrossRefFollowFromMainSettings=0";
            designLines.CopyTo(lines, 2);
            // The resolver makes every relative document path absolute under "/p", and the last
            // argument supplies the managed folder path.
            return PrjPcbContent.Create(lines, "/p/Board.PrjPcb", path => Path.Combine("/p", path), () => "/p/Managed").GetProjectOptions();
        }

        [Fact]
        public void Net_labels_outrank_power_ports_unless_the_project_gives_power_ports_priority()
        {
            var labelsFirst = NamingFunctionsProvider.Create(Options(), ignoreDisabled: false);
            // A higher number wins, as the label-above-power-port order and the option that
            // reverses it show.
            int sheetEntry = labelsFirst.GetObjectPriority(TObjectId.eSheetEntry);
            int pin = labelsFirst.GetObjectPriority(TObjectId.ePin);
            int port = labelsFirst.GetObjectPriority(TObjectId.ePort);
            int power = labelsFirst.GetObjectPriority(TObjectId.ePowerObject);
            int crossSheet = labelsFirst.GetObjectPriority(TObjectId.eCrossSheetConnector);
            int label = labelsFirst.GetObjectPriority(TObjectId.eNetLabel);
            Assert.True(sheetEntry < pin && pin < port && port < power && power < crossSheet && crossSheet < label);
            // A bus takes the slot above its kind's; the highest slot is the net label's bus.
            Assert.Equal(label + 1, labelsFirst.GetObjectPriority(TObjectId.eNetLabel, 0));
            Assert.Equal(labelsFirst.HighestPossibleObjectPriority, label + 1);
            // A wire names nothing, so it gets no slot at all.
            Assert.Equal(-1, labelsFirst.GetObjectPriority(TObjectId.eWire));

            var powerFirst = NamingFunctionsProvider.Create(Options("PowerPortNamesTakePriority=1"), ignoreDisabled: false);
            // Setting the option lifts power ports above net labels, while net labels still
            // outrank cross-sheet connectors.
            Assert.True(powerFirst.GetObjectPriority(TObjectId.ePowerObject) > powerFirst.GetObjectPriority(TObjectId.eNetLabel));
            Assert.True(powerFirst.GetObjectPriority(TObjectId.eNetLabel) > powerFirst.GetObjectPriority(TObjectId.eCrossSheetConnector));
        }

        [Fact]
        public void The_obsolete_unique_path_keeps_an_upper_levels_repeat_index_moving_down_and_up()
        {
            // A repeated sheet symbol's first channel: value 2, repeat index 0, so its obsolete id uses 1.
            var upper = Melnotro.Sch.SignalCreator.Project.HierarchyPath.Empty.MoveDown(
                new Melnotro.Sch.Layer2Base.Design.Layer2Id("A"), new Melnotro.Sch.Layer2Base.Design.Layer2Id("SA"), "U1");
            upper.SetBottomChannelValue(2);
            upper.SetBottomRepeatIndex(0);
            // Taken before descending so that the lower path can be checked to extend it.
            var upperPath = upper.GetObsoleteUniqueIdsPathString();

            var lower = upper.MoveDown(new Melnotro.Sch.Layer2Base.Design.Layer2Id("B"), new Melnotro.Sch.Layer2Base.Design.Layer2Id("SB"), "U2");
            Assert.StartsWith(upperPath + "\\", lower.GetObsoleteUniqueIdsPathString());

            // The lower level gets different values so that, after two steps up, only the upper
            // level's own index can reproduce upperPath.
            lower.SetBottomChannelValue(3);
            lower.SetBottomRepeatIndex(1);
            Assert.Equal(upperPath, lower.MoveDown(new Melnotro.Sch.Layer2Base.Design.Layer2Id("C"), new Melnotro.Sch.Layer2Base.Design.Layer2Id("SC"), "U3")
                .MoveUp().MoveUp().GetObsoleteUniqueIdsPathString());
        }

        [Fact]
        public void A_harness_signal_is_named_from_its_outer_entry_in_and_a_bus_index_picks_the_inner_entrys_signal()
        {
            // Entries are pushed inner first: the bus entry D[3..0] sits in BUS, which sits in H.
            var path = new HarnessEntriesPath(new[] { "D[3..0]", "BUS", "H" }, new[] { "T1", "T2", "T3" });

            Assert.Equal("H.BUS.D[3..0]", path.GetHarnessEntriesPartOfSignalName(null));
            // The range D[3..0] counts down, so index 0 is D3 and index 1 is D2.
            Assert.Equal("H.BUS.D2", path.GetHarnessEntriesPartOfSignalName(1));
            // The bus creation index keeps the whole range instead of picking one bit.
            Assert.Equal("H.BUS.D[3..0]", path.GetHarnessEntriesPartOfSignalName(Melnotro.Sch.Base.SignalsCreatorIndices.BusSignalCreationIndex));
            // The second argument drops entries from the inner end: 1 removes D[3..0], and 3
            // removes all three, leaving an empty name.
            Assert.Equal("H.BUS", path.GetHarnessEntriesPartOfSignalName(null, 1));
            Assert.Equal(string.Empty, path.GetHarnessEntriesPartOfSignalName(null, 3));
        }

        [Fact]
        public void Differential_pair_suffixes_are_read_custom_pairs_first_and_then_the_default_pair()
        {
            var resolver = new DifferentialPairNameResolver(new[] { new DifferentialPairSuffix("_N", "_M") });

            Assert.True(resolver.TryParseSignalNameAsDiffPair("CLK_p", out var clk));
            // No custom suffix fits, so the default pair matches; the suffix keeps its case as
            // written, "_p", while the match itself ignores case.
            Assert.Equal(("CLK", "_p"), (clk.Name, clk.DiffPairSuffix));
            // Neither the custom nor the default pair ends in "_X", and a name with no suffix at
            // all is rejected as well.
            Assert.False(resolver.TryParseSignalNameAsDiffPair("CLK_X", out _));
            Assert.False(resolver.TryParseSignalNameAsDiffPair("CLK", out _));

            // The custom pair makes "_N" a positive side, before the default pair's negative one.
            Assert.Equal(TDiffPairNetType.eNTPositiveNet, resolver.DefineSignalType("_n"));
            Assert.Equal(TDiffPairNetType.eNTNegativeNet, resolver.DefineSignalType("_M"));
            // "_P" is matched only by the default pair, as its positive side.
            Assert.Equal(TDiffPairNetType.eNTPositiveNet, resolver.DefineSignalType("_P"));
            Assert.Equal(TDiffPairNetType.eNTUnknown, resolver.DefineSignalType("_X"));
        }
    }
}
