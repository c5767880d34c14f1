/*
 * Loads the references view of the selected component while the References section is expanded.
 * With no selection it returns a completed false task; otherwise it initializes the component and
 * returns the view's load task.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    internal class ReferencesAspect : ExpandableAspectBase
    {
        public ReferencesAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
        }

        protected override Task UpdateInternalAsync()
        {
            if (SelectedComponent == null)
            {
                return Task.FromResult(false);
            }

            SelectedComponent.EnsureInitialized();
            return SelectedComponent.ReferencesView.LoadAsync();
        }

        public override string Header => "References";
    }
}
