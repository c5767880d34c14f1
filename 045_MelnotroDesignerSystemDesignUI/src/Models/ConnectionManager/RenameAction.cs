/*
 * Undoable rename of one module net. Executing takes a snapshot of the target's current and old
 * net names, then assigns the new name through the NetName setter, which derives OldNetName by its
 * own rules. Rolling back restores both names from the snapshot.
 */
namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    public class RenameAction: IAtomicAction
    {
        private readonly string newValue;

        private string netName;
        private string oldNetName;

        public RenameAction(ConnectionAddressModel source, ModuleNetModel target, string newValue)
        {
            Source = source;
            Target = target;
            this.newValue = newValue;
        }

        public ConnectionAddressModel Source { get; }
        public ModuleNetModel Target { get; }

        public void ExecuteAction()
        {
            // A new snapshot is taken on each execute, so rollback restores the state as of the
            // latest execution.
            netName = Target.NetName;
            oldNetName = Target.OldNetName;

            Target.NetName = newValue;
        }

        public void RollbackAction()
        {
            Target.NetName = netName;
            // This runs after NetName so that it overrides whatever the NetName setter derived,
            // returning both names exactly to the snapshot.
            Target.OldNetName = oldNetName;
        }

        public bool CanApply(ConnectionAddressModel source)
        {
            // Matches only its own source, compared with ==.
            return source == Source;
        }
    }
}
