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

            history.Do(new RenameAction(item, item.FromModuleNet, "VBAT"));
            Assert.Equal("VBAT", item.FromModuleNet.NetName);
            Assert.True(item.IsChanged);

            history.Undo();
            Assert.Equal("VCC", item.FromModuleNet.NetName);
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
            var first = Connection(7, "NET1", 1);
            var second = Connection(7, "NET2", 2);
            var other = Connection(8, "NET3", 3);
            var all = new[] { first, second, other };

            var action = ActionFactory.CreateAction(first, all, first.FromModuleNet, typeof(ConfirmAction), true);
            history.Do(action);

            Assert.True(first.IsResolved);
            Assert.True(second.IsResolved);
            Assert.False(other.IsResolved);
            Assert.Equal("NET2", ((ModuleNetConflict)second.FromModuleNet.Conflict).ResolvedValue);

            history.Undo();
            Assert.False(first.IsResolved);
            Assert.False(second.IsResolved);
            Assert.False(history.CanUndo);
        }
    }
}
