/*
 * Loads the datasheets view of the selected component while the Datasheets section is expanded.
 * With no selection it returns a completed false task and loads nothing. Otherwise it initializes
 * the component and returns the view's load task.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    internal class DatasheetsAspect : ExpandableAspectBase
    {
        public DatasheetsAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
        }

        public override string Header => "Datasheets";

        protected override Task UpdateInternalAsync()
        {
            if (SelectedComponent == null)
            {
                return Task.FromResult(false);
            }

            SelectedComponent.EnsureInitialized();
            return SelectedComponent.DatasheetsView.LoadAsync();
        }
    }
}
