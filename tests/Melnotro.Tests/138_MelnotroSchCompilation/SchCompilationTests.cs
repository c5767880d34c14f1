using System;
using System.Collections.Generic;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Tests.GalroZo;
using RT_Workspace;
using Rt_Util;
using Xunit;

namespace Melnotro.Tests.SchCompilation
{
    /// <summary>
    /// Rules the schematic compiler (138) builds its compiled objects by: a pin's designators
    /// through its implementation's port map, a bus net's range by the bus direction, the bus
    /// section a bus wire belongs to, and the descriptor a net item is cross-probed and resolved by.
    /// </summary>
    public class SchCompilationTests
    {
        [Fact]
        public void A_pin_designator_maps_through_the_port_map_to_every_designator_its_entry_lists()
        {
            const string map = "(1:A1, A2)(2:B)(10:C)";

            Assert.Equal(new[] { "A1", "A2" }, UDMUtils.MapPinDesignator("1", map));
            Assert.Equal(new[] { "B" }, UDMUtils.MapPinDesignator("2", map));
            Assert.Equal(new[] { "C" }, UDMUtils.MapPinDesignator("10", map));
            // A pin the map does not name maps to nothing; without a map the pin stays itself.
            Assert.Equal(new[] { string.Empty }, UDMUtils.MapPinDesignator("3", map));
            Assert.Equal(new[] { "3" }, UDMUtils.MapPinDesignator("3", string.Empty));
        }

        [Fact]
        public void A_bus_nets_range_runs_the_way_its_bus_is_written()
        {
            var lowFirst = new WideSignalContext(8, 0, TBusKind.eBusKindLowValueFirst, "D");
            var highFirst = new WideSignalContext(8, 0, TBusKind.eBusKindHighValueFirst, "D");
            var group = new WideSignalContext(8, 0, TBusKind.eBusKindGeneric, "D");

            Assert.Equal((0, 7), (NetBaseAdapterUtils.GetBusRangeValue1(lowFirst), NetBaseAdapterUtils.GetBusRangeValue2(lowFirst)));
            Assert.Equal((7, 0), (NetBaseAdapterUtils.GetBusRangeValue1(highFirst), NetBaseAdapterUtils.GetBusRangeValue2(highFirst)));
            Assert.Equal((0, 0), (NetBaseAdapterUtils.GetBusRangeValue1(group), NetBaseAdapterUtils.GetBusRangeValue2(group)));
        }

        [Fact]
        public void A_bus_wire_belongs_to_the_bus_section_whose_range_holds_its_index_either_way_the_bus_runs()
        {
            // A[0..15] and A[15..0], as the compiler makes their sections.
            var ascending = new WideNetAdapter(Layer3Id.Create(), null, null, new WideSignalContext(16, 0, TBusKind.eBusKindLowValueFirst, "A"), null);
            var descending = new WideNetAdapter(Layer3Id.Create(), null, null, new WideSignalContext(16, 0, TBusKind.eBusKindHighValueFirst, "A"), null);
            INet Wire(int index) => HostObject.Of<INet>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_IsBusElement"] = _ => true, ["DM_BusPrefix"] = _ => "A", ["DM_BusIndex"] = _ => index,
            });

            Assert.True(Wire(8).DoesBusWireBelongToBusSection(ascending));
            Assert.True(Wire(8).DoesBusWireBelongToBusSection(descending));
            Assert.False(Wire(16).DoesBusWireBelongToBusSection(ascending));
            Assert.False(Wire(16).DoesBusWireBelongToBusSection(descending));
        }

        [Fact]
        public void A_net_item_on_one_signal_of_a_bus_is_described_by_that_signal_and_marked_inferred()
        {
            var bus = BusSignals.Create("D[0..3]");
            string kind = Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(TWorkspaceObjectId.eIdNetLabel);

            Assert.Equal(kind + " D2 (Inferred)", bus.GetNetItemDescriptor(TWorkspaceObjectId.eIdNetLabel, 2));
            Assert.Equal(kind + " D[0..3]", bus.GetNetItemDescriptor(TWorkspaceObjectId.eIdNetLabel));
            // An id the caller gives wins; only its text before a colon names the signal.
            Assert.Equal(kind + " CLK", bus.GetNetItemDescriptor(TWorkspaceObjectId.eIdNetLabel, null, "CLK : sheet 1"));
        }
    }
}
