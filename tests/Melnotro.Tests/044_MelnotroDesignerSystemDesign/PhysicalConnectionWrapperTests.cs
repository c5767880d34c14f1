/*
 * Checks how the system designer's properties-panel wrappers list a module entry's pins and a
 * connection's nets, which pins a free pin may still be mated with, and how clearing a pair slot
 * is undone. xUnit builds a new instance for each test, so each test gets its own fixture from the
 * constructor. The Wire helper adds each module's component, entry and pins and links every pin to
 * its entry. The tests then query PhysicalConnectionWrapperFactory or run SetNetPinCommand against
 * that fixture.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Xunit;

namespace Melnotro.Tests.SystemDesigner
{
    // The properties panel's view of a wire connection between two module entries of two pins
    // each: entry 1's first pin is wired to entry 2's first pin (the wire's pair stored the other
    // way round), the second pins are free.
    public class PhysicalConnectionWrapperTests
    {
        private readonly Pin a1 = new Pin(11), a2 = new Pin(12), b1 = new Pin(21), b2 = new Pin(22);
        private readonly ModuleEntry entryA = new ModuleEntry(10), entryB = new ModuleEntry(20);
        private readonly WireConnection connection = new WireConnection(30);
        // Owners are held weakly by their children: the test keeps the modules, as a document would.
        private readonly Module moduleA = new Module(1), moduleB = new Module(2);

        /// <summary>
        /// Both entries share one EntriesConnection, and the single wire under it pairs b1 with a1,
        /// so a2 and b2 are left unpaired.
        /// </summary>
        public PhysicalConnectionWrapperTests()
        {
            Wire(moduleA, entryA, a1, a2);
            Wire(moduleB, entryB, b1, b2);
            var entries = new EntriesConnection(31, entryA, entryB);
            connection.AddItem(entries);
            entryA.SetEntriesConnection(entries);
            entryB.SetEntriesConnection(entries);
            // The pair deliberately lists entry B's pin first, so the net test can show that the
            // order is normalised to entry A's side.
            var wire = new Wire(32) { PinPair = new PinPair(33) { Pin1 = b1, Pin2 = a1 } };
            entries.AddItem(wire);
        }

        private static void Wire(Module module, ModuleEntry entry, params Pin[] pins)
        {
            // The component id is derived from the module id: module 1 gives 100 and module 2
            // gives 200, which clash with none of the ids from 10 to 40.
            var component = new Component(module.Id * 100);
            module.AddItem(component);
            module.AddItem(entry);
            // Each pin is placed in the component and linked to the entry through the module's
            // entry-pin map, reached via the IEntryPinMapHolder cast.
            foreach (var pin in pins)
            {
                component.AddItem(pin);
                ((IEntryPinMapHolder)module).EntryPinMap.SetLink(pin, entry);
            }
        }

        [Fact]
        public void An_entrys_pins_come_each_with_the_pin_it_is_mated_with()
        {
            // Wrappers follow the entry's pin order, a1 then a2, which is why the assertions index
            // them as 0 and 1.
            var wrappers = PhysicalConnectionWrapperFactory.GetEntryConnections(entryA, null, null).ToArray();

            Assert.Equal(new[] { a1, a2 }, wrappers.Select(w => w.FirstPin));
            Assert.Same(b1, wrappers[0].LastPin);
            // a2 has no mate, so it shows as a null last pin, no physical connection and the id
            // -1.
            Assert.Null(wrappers[1].LastPin);
            Assert.Null(wrappers[1].PhysicalConnection);
            Assert.Equal(-1, wrappers[1].MatedObjectId);
        }

        [Fact]
        public void A_connections_nets_start_on_its_first_entrys_side_whatever_the_pairs_order()
        {
            var net = Assert.Single(PhysicalConnectionWrapperFactory.GetConnectionConnections(connection, null, null));

            Assert.Same(a1, net.FirstPin);
            Assert.Same(b1, net.LastPin);
        }

        [Fact]
        public void A_free_pin_can_be_mated_only_with_the_other_entrys_free_pins()
        {
            var free = PhysicalConnectionWrapperFactory.GetEntryConnections(entryA, null, null).Last();

            // b1 is already taken by the wire, and a1 and a2 sit on the same entry, so b2 is the
            // only pin offered.
            Assert.Equal(new[] { b2 }, free.GetAvailablePinsAsLast());
        }

        // A pin cleared from a pair's slot comes back when the clearing is undone.
        [Fact]
        public void Undoing_a_cleared_pair_slot_puts_its_pin_back()
        {
            var pair = new PinPair(40) { Pin1 = a2, Pin2 = b2 };
            // Slot 0 addresses Pin1, as the assertions below show, and passing null clears it.
            var command = new SetNetPinCommand(pair, null, 0);

            command.Execute();
            Assert.Null(pair.Pin1);
            command.Rollback();
            Assert.Same(a2, pair.Pin1);
        }
    }
}
