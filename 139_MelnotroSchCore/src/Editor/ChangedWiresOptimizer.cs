/*
 * Runs a WireOptimizer over the new state of each connection change from the ModelEditHandler that
 * is not a deletion. This covers connections added or updated during the edit; deleted ones have
 * no new state to optimize.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Editor.Design;

namespace Melnotro.Sch.Core.Editor
{
    public class ChangedWiresOptimizer
    {
        private readonly ModelEditHandler changeHandler;

        public ChangedWiresOptimizer(ModelEditHandler changeHandler)
        {
            this.changeHandler = changeHandler;
        }

        public void Execute()
        {
            var connChanges = changeHandler.GetChanges<Connection>(chg => !chg.IsDeleted);

            foreach (var connChange in connChanges)
            {
                new WireOptimizer(connChange.NewObject).Optimize();
            }
        }
    }
}
