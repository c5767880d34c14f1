/*
 * Builds ConnectionAddressModel items, some with a ModuleNetConflict, and runs actions on them
 * through an ActionAggregator. After each do, undo, redo or reset, the tests check the net names,
 * the IsChanged and IsResolved flags and the aggregator's CanUndo and CanRedo.
 */
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;
using Xunit;

namespace Melnotro.Tests.SystemDesignUI
{
    /// <summary>
    /// The connection manager's edits as its dialog records them: actions made by its action
    /// factory, done, undone, redone and reset through its history.
    /// </summary>
    public class ConnectionManagerHistoryTests
    {
        /// <summary>
        /// With the default conflictId of -1 the item gets no conflict. Otherwise the from pin is
        /// marked as the conflict source, with OldNetName "OLD" and the to pin on net "TO", and
        /// SourceModel points back to the item.
        /// </summary>
        private static ConnectionAddressModel Connection(int id, string fromNet, int conflictId = -1)
        {
            var item = new ConnectionAddressModel { Id = id };
            item.FromModuleNet.NetName = fromNet;
            if (conflictId >= 0)
            {
                item.FromModuleNet.Conflict = new ModuleNetConflict(conflictId)
                {
                    FromPin = new PinModel { NetName = fromNet, OldNetName = "OLD", IsConflictSource = true },
                    ToPin = new PinModel { NetName = "TO" },
                    SourceModel = item,
                };
            }
            return item;
        }

        [Fact]
        public void A_rename_is_undone_redone_and_reset_with_its_connection()
        {
            var history = new ActionAggregator();
            var item = Connection(1, "VCC");

            // The action is given both the item and the module net it renames.
            history.Do(new RenameAction(item, item.FromModuleNet, "VBAT"));
            Assert.Equal("VBAT", item.FromModuleNet.NetName);
            Assert.True(item.IsChanged);

            history.Undo();
            Assert.Equal("VCC", item.FromModuleNet.NetName);
            // After the undo the name equals its original again, and IsChanged goes back to false.
            Assert.False(item.IsChanged);
            Assert.True(history.CanRedo);

            history.Redo();
            Assert.Equal("VBAT", item.FromModuleNet.NetName);
            Assert.True(history.HaveChangesForItem(item));

            // Resetting the connection rolls its changes back as one revert step; they no longer count.
            history.ResetSourceChanges(item);
            Assert.Equal("VCC", item.FromModuleNet.NetName);
            Assert.False(history.HaveChangesForItem(item));
        }

        [Fact]
        public void A_confirm_for_all_resolves_every_open_conflict_of_the_connection_and_undoes_as_one()
        {
            var history = new ActionAggregator();
            // first and second share Id 7, while other has Id 8 and is expected to stay
            // unresolved.
            var first = Connection(7, "NET1", 1);
            var second = Connection(7, "NET2", 2);
            var other = Connection(8, "NET3", 3);
            var all = new[] { first, second, other };

            var action = ActionFactory.CreateAction(first, all, first.FromModuleNet, typeof(ConfirmAction), true);
            history.Do(action);

            Assert.True(first.IsResolved);
            Assert.True(second.IsResolved);
            Assert.False(other.IsResolved);
            // The second conflict resolves to its own from net, NET2, and not to the first item's
            // net.
            Assert.Equal("NET2", ((ModuleNetConflict)second.FromModuleNet.Conflict).ResolvedValue);

            history.Undo();
            Assert.False(first.IsResolved);
            Assert.False(second.IsResolved);
            // One Undo reverts both resolutions and leaves CanUndo false, so the confirm was
            // recorded as a single history entry.
            Assert.False(history.CanUndo);
        }

        [Fact]
        public void A_reset_after_an_undo_drops_the_redo_steps_and_a_new_action_is_announced()
        {
            var history = new ActionAggregator();
            var item = Connection(1, "VCC");
            var changed = new System.Collections.Generic.List<string>();
            // Records the name of every property the aggregator raises.
            history.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            history.Do(new RenameAction(item, item.FromModuleNet, "V1"));
            Assert.Contains(nameof(ActionAggregator.CanUndo), changed);

            history.Do(new RenameAction(item, item.FromModuleNet, "V2"));
            history.Undo();
            // The undone V2 step is on the redo stack when the reset runs; the reset drops it and
            // restores VCC.
            history.ResetSourceChanges(item);

            Assert.Equal("VCC", item.FromModuleNet.NetName);
            Assert.False(history.CanRedo);
        }

        [Fact]
        public void A_wire_swap_reports_the_pins_on_the_conflict_source_side()
        {
            // Pin ids are id*10+1 for the from pin and id*10+2 for the to pin, so conflict 1 has
            // pins 11 and 12. fromIsSource chooses which side is the conflict source.
            ModuleNetConflict Conflict(int id, bool fromIsSource, ConnectionAddressModel source) => new ModuleNetConflict(id)
            {
                FromPin = new PinModel { PinId = id * 10 + 1, IsConflictSource = fromIsSource },
                ToPin = new PinModel { PinId = id * 10 + 2, IsConflictSource = !fromIsSource },
                SourceModel = source,
                ResolveType = ResolveType.SwapWire,
            };
            var first = Connection(1, "A");
            first.ToModuleNet.NetName = "B";

            var toSource = new ModuleNetPairConflict(Conflict(1, false, first), Conflict(2, false, null));
            // With the to side as source only pin 12 is reported, the to pin of the first
            // conflict, whose SourceModel is set; neither 21 nor 22 appears.
            Assert.Equal(new[] { 12 }, toSource.SwappedPinsIds.Keys);

            var fromSource = new ModuleNetPairConflict(Conflict(1, true, first), Conflict(2, true, null));
            Assert.Equal(new[] { 11 }, fromSource.SwappedPinsIds.Keys);
        }
    }
}
