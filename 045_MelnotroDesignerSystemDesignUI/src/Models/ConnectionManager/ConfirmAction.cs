/*
 * Marks a target net's conflict as resolved by confirmation, and undoes that by clearing the
 * resolution. Both directions flag the conflict as changed and then run the optional callback, and
 * CanApply matches only its own source using ==.
 */
using System;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    public class ConfirmAction: IAtomicAction
    {
        private readonly Action callback;

        public ConfirmAction(ConnectionAddressModel source, ModuleNetModel target, Action callback = null)
        {
            Source = source;
            Target = target;
            this.callback = callback;
        }

        public ConnectionAddressModel Source { get; }
        public ModuleNetModel Target { get; }

        public void ExecuteAction()
        {
            // Target.Conflict must be set, since it is dereferenced without a check.
            Target.Conflict.ResolveType = Models.ConnectionManager.ResolveType.Confirm;
            Target.Conflict.IsResolved = true;
            Target.Conflict.IsChanged = true;

            callback?.Invoke();
        }

        public void RollbackAction()
        {
            Target.Conflict.ResolveType = null;
            Target.Conflict.IsResolved = false;
            // IsChanged is set to true on rollback as well, so a rolled-back conflict still reads
            // as changed.
            Target.Conflict.IsChanged = true;
            
            callback?.Invoke();
        }

        public bool CanApply(ConnectionAddressModel source)
        {
            return source == Source;
        }
    }
}
