/*
 * Starts the where-used view of the selected component while "Where Used" is expanded. It uses the
 * SelectedComponent set by the base update and skips the work when that is null. It always returns
 * a completed true task.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    public class WhereUsedAspect : ExpandableAspectBase
    {
        public WhereUsedAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
        }

        public override string Header => "Where Used";

        protected override Task UpdateInternalAsync()
        {
            if (SelectedComponent != null)
            {
                SelectedComponent.EnsureInitialized();
                SelectedComponent.WhereUsedView.Start();
            }

            return Task.FromResult(true);
        }
    }
}
